/*
 * Ties restaurant bills to orders on the external payment platform reached through PaymentMethod,
 * and records that link locally. SaveKZOrder and KzReturn write the selrofen_kz_order_bill link
 * rows, KzPay reads the newest unpaid link to fill its payment request, and the Get methods read
 * order numbers back for a bill. SaveKZOrder and RecordTableChanged write table-level rows to
 * kz_orderlist. The shop key from the cashier settings is checked before any platform call. The
 * transactional writes use the PostgreSQL helper's BeginTransaction, CompleteTransaction and
 * AbortTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalviNo.Dinner.KZClient;
using JalviNo.Dinner.WCT3.KZClientService.OffLineBusiness;
using System.IO;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Core;

using KzMemberPay.Model;
using EVMETOR.Core.Data;
using EVMETOR.Win;
namespace EVMETOR.Client.Common.Business
{
    public class KzBusinessService
    {
        private IDatabaseHelper _localDbHelper = null;
        /// <summary>
        /// Uses the same store choice as the kitchen service: SQLite item file for ClientType "0",
        /// PostgreSQL for any other value.
        /// </summary>
        public KzBusinessService()
        {
            if (ClientConfig.Current.ClientType == "0")
            {
                _localDbHelper = new EVMETOR.Middleware.Data.SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                _localDbHelper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.Middleware.GlobalConfig.Current.PGSQLConnectionStrings);
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Serializes the order to JSON and drops fShopCode, which KzPay fills with the shop key,
        /// so the key is not written to the log; the JSON is written on a single line.
        /// </summary>
        private static string OrderLogText(KzMemberPay.Model.Order order)
        {
            var logged = JObject.FromObject(order);
            logged.Remove("fShopCode");
            return logged.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 获取客至订单
        /// </summary>
        /// <param name="billno">餐厅单号</param>
        /// <returns>客至平台订单编号</returns>
        public string GetKZOrderno(string billno)
        { 
            // Returns the first column of a matching link row, or an empty string when none
            // exists; this query has no ordering, so with several links for one bill the database
            // decides which row comes back.
            string sql = string.Format(@"
select kzorderno from selrofen_kz_order_bill where ch_billno = '{0}' ",EscapeSql(billno));
            var kzorderno = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            return kzorderno == null ? "" : kzorderno.ToString();
        }

        /// <summary>
        /// 保存客至订单信息
        /// </summary>
        public bool SaveKZOrder(string billno, string kzorderno,string payno,string tableno, ref string errMsg)
        {
            errMsg=string.Empty;
            bool success = false;
            // The transaction calls belong to PGSqlHelper, so the helper is cast to it, and both
            // tables below are written in one transaction.
            EVMETOR.Middleware.Data.PGSqlHelper helper = _localDbHelper as EVMETOR.Middleware.Data.PGSqlHelper;
            try
            {
                helper.BeginTransaction();

                // The check selects the constant 1, so a result of 0 means this bill and platform
                // order have no link yet and one is inserted; otherwise the existing row gets the
                // new pay number, iskz '0' and the current time.
                string sql = string.Format(@"select 1 from selrofen_kz_order_bill where ch_billno =  '{0}'  and kzorderno = '{1}' ", EscapeSql(billno), EscapeSql(kzorderno));
                int flag = helper.ExecuteScalar<int>(sql);
                if (flag == 0)
                {
                    sql = string.Format(@"INSERT INTO selrofen_kz_order_bill
(kzorderno, ch_billno, dt_operdate,ch_payno, iskz)
VALUES
(   '{0}','{1}', '{2}', '{3}',  '0' )
",EscapeSql(kzorderno), EscapeSql(billno),DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),EscapeSql(payno));
                    helper.Execute(sql);
                }
                else
                {
                    // Placeholders here are out of textual order: {0} pay number, {1} bill, {2}
                    // platform order, {3} time.
                    sql = string.Format(@"update selrofen_kz_order_bill set ch_payno = '{0}',iskz = '0',dt_operdate = '{3}'
	 where ch_billno = '{1}' and kzorderno = '{2}'", EscapeSql(payno), EscapeSql(billno), EscapeSql(kzorderno),DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    helper.Execute(sql);    
                }

                // kz_orderlist is keyed by bill and table code; an existing row is reset to order
                // state '1', vch_state '0' and int_cnt 0 with the new order and pay numbers, and
                // otherwise a row with those values and an empty memo is inserted.
                sql = string.Format(@"select 1 from kz_orderlist where vch_billno = '{0}' and vch_fTableCode = '{1}'", EscapeSql(billno),EscapeSql(tableno));
                flag = helper.ExecuteScalar<int>(sql);

                if (flag.TryInt()  > 0 )
                {
                    sql = string.Format(@"update kz_orderlist set vch_fOrderNum = '{0}',vch_fOrderState = '1',vch_state = '0',int_cnt= 0,vch_payno='{3}' 
		where vch_billno = '{1}' and vch_fTableCode = '{2}'", EscapeSql(kzorderno),EscapeSql(billno),EscapeSql(tableno),EscapeSql(payno));
                    helper.Execute(sql);
                }
                else
                {
                    // {5} fills both the create and operate dates with the same timestamp.
                    sql = string.Format(@"INSERT INTO kz_orderlist
(vch_fOrderNum, vch_fTableCode, vch_fOrderState,vch_billno, vch_state,date_createdate,date_operdate,int_cnt, vch_memo, vch_payno)
VALUES
(   '{0}','{1}','1',  '{2}', '0','{5}', '{5}', 0,  '{3}',  '{4}' )
",EscapeSql(kzorderno), EscapeSql(tableno), EscapeSql(billno), "", EscapeSql(payno),DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    helper.Execute(sql);    
                }

                

                helper.CompleteTransaction();
                success = true;
            }
            catch (Exception ex)
            {
                // Any failure in either table rolls back both writes; the message goes to errMsg,
                // the full exception goes to the log, and false is returned.
                errMsg = ex.Message;
                helper.AbortTransaction();
                Middleware.Logger.KZLog("记录客至关联数据失败：" + ex.ToString());
                success =  false;
            }
            return success;
        }

        /// <summary>
        /// 线下结账
        /// </summary>
        /// <param name="_checkout"></param>
        /// <param name="Order"></param>
        public bool KzPay(CheckoutMasterModel _checkout, OrderMasterModel Order)
        {
            // Runs an offline checkout through the platform; every refusal shows a message box and
            // returns false, and true means the platform answered with result code 200.
            var sysService = Middleware.ServiceProxy.Create  <EVMETOR.Middleware.Services.Sys.ISysParameterService>();
            
            var setting = sysService.GetCashierSetting(ClientConfig.Current.PosNo);
            if (string.IsNullOrEmpty(setting.kzpass))
            {
                EVMETOR.Win.MsgBox.Information("未设置客至密钥，请先在参数-收银设置中填写客至密钥！", "");
                return false;
            }

            // A zero due amount is refused before any platform call.
            if (_checkout.Due == 0)
            {
                EVMETOR.Win.MsgBox.Information("支付金额为0，不能付款!", "");
                return false;
            }

            // 账单号为空则取一个流水
            if (string.IsNullOrEmpty(Order.Billno))
            {
                // A bill without a number gets a new POS bill number, copied into the checkout as
                // well so both objects name the same bill in the request built below.
                CommonService cs = new CommonService();
                Order.Billno = cs.GenerateNewNum(Middleware.Models.SheetType.POSBILLNO,"yyMMdd" ,"",4,null);
                _checkout.Billno = Order.Billno;
            }


            var method = new PaymentMethod();
            string dishList = string.Empty;string dishMemoList = string.Empty;
            // Dish and memo strings are sent only in POS sale mode; other modes send the payment
            // without them.
            if (ClientConfig.Current.SaleMode.ToLower() == "pos")
            {
                CreateDishAndMemoString(_checkout,Order, out  dishList,out  dishMemoList);
                  
                  method.AddDish(dishList);
                  method.AddDishMemo(dishMemoList);
            }

           // Takes the newest link row for the bill whose pay number is empty, such as the row
           // KzReturn stores after a charge-back; if none is found, the order number is empty.
           object orderno =  _localDbHelper.ExecuteQueryAsSingle(string.Format("select kzorderno from selrofen_kz_order_bill where ch_billno = '{0}' and coalesce(ch_payno,'') = '' order by dt_operdate desc limit 1", EscapeSql(Order.Billno)),CommandType.Text);
            Middleware.Logger.KZLog (string.Format("查询客至单号：{0} ", orderno.TryStr()));
            string errMsg = string.Empty;  


            KzMemberPay.Model.Order order = new KzMemberPay.Model.Order();
            order.fCusCode = "";
            // Amounts are sent in cents, e.g. a due of 12.34 becomes 1234; fee and total fee carry
            // the same value.
            order.fFee = Convert.ToInt64(_checkout.Due * 100);
            order.fFeeAll = Convert.ToInt64(_checkout.Due * 100) ;
            order.fOrderNum = orderno.TryStr();
            order.fShopCode = setting.kzpass;
            // The third-party order number is the branch number followed by the bill number, e.g.
            // branch B1 and bill 0005 give B10005.
            order.fThirdOrderNum = ClientConfig.Current.BranchNo +  Order.Billno;
            order.fOrderType = "4";
            order.fOperCode = Singleton<OperatorModel>.Instance.VchOperID;  
            order.fOperId = Singleton<OperatorModel>.Instance.VchOperID;
        
            order.fOperName = Singleton<OperatorModel>.Instance.VchOperator;   
            order.fShopCode = setting.kzpass;
            order.fDeskNo = Order.Tables[0].TableNo;
            // Business model is "1" in table mode and "2" for any other sale mode.
            order.fBusinessModel = (ClientConfig.Current.SaleMode.ToLower() == "table" ? "1" : "2");
            

            Middleware.Logger.KZLog (string.Format("开始客至付款：{0} ", OrderLogText(order)));

            var json = method.StartPay(order);

            Middleware.Logger.KZLog(string.Format("客至付款返回Result：{0} ", JsonConvert.SerializeObject(json)));

            // A null reply and any result code other than "200" both count as failure, and the
            // platform message, if there is one, is shown to the user.
            if (json == null  || json.resultCode != "200")
            {
                Middleware.Logger.KZLog(string.Format("客至付款取消 {0}", json == null ? "" : json.resultMsg));
                EVMETOR.Win.MsgBox.Information(string.Format("客至付款失败 {0}", json == null ? "" : (json.resultMsg ?? "")),"");
                return false;
            }

            Middleware.Logger.KZLog(string.Format("客至付款返回Model：{0} ", OrderLogText(order)));
            return true;
        }

        /// <summary>
        /// 组合字符串
        /// </summary>
        /// <param name="_checkout"></param>
        /// <param name="Order"></param>
        /// <param name="strDish"></param>
        /// <param name="strMemo"></param>
        private void CreateDishAndMemoString(CheckoutMasterModel _checkout, OrderMasterModel Order,out string strDish, out string strMemo)
        {
            // Builds one dish record per dish of the first table, with each field ending in a
            // caret and each record ending in a bar, plus one memo record per memo of that dish in
            // strMemo; positions are fixed, so inserting or moving a field shifts every later one.
            strDish = string.Empty;
            strMemo = string.Empty;
            var o = Order;

            foreach (var dish in o.Tables[0].OrderDishes)
            {
                strDish += o.Billno + "^";
                strDish += o.Tables[0].TableNo + "^";
                strDish += dish.ChDishno + "^";
                strDish += dish.ChDishName + "^";
                strDish += dish.VchSpec + "^";
                strDish += dish.Dish.ChTypeno + "^";
                strDish += dish.Dish.ChTypeName + "^";
                // Quantity is net of returns, e.g. 3 ordered and 1 returned gives 2.
                strDish += (dish.NumNum - dish.NumBack).ToString() + "^";
                // IntDiscount is treated as a percentage, e.g. price 20 at discount 90 gives 18.
                strDish += (dish.NumPrice * dish.IntDiscount / 100).ToString() + "^";  //折后单价
                strDish += dish.NumPriceAdd.ToString() + "^";
                strDish += o.Tables[0].Person.ToString() + "^";
                strDish += o.Tables[0].Memo + "^";            //账单备注
                strDish += "2^";
                strDish += o.Tables[0].DtOperdate.ToString("yyyy-MM-dd HH:mm:ss") + "^";
                strDish += "" + "^";
                strDish += dish.IntId.ToString() + "^";
                strDish += "" + "^";
                // Suit surcharge minus allowance, as one field.
                strDish += (dish.NumPriceAddSuit - dish.NumAllowance) + "^";
                strDish += dish.ChPresentflag + "^";
                // isRepeat is 0 only for a plain line: no kz_flowid, ChConsult "0", not presented,
                // special flag within "Y,N", suit flag within "Y,P,N" and no allowance; any other
                // line gives 1.
                if (string.IsNullOrEmpty(dish.kz_flowid) && dish.ChConsult == "0" && dish.ChPresentflag.IsTrue() == false
                    && "Y,N".Contains(dish.ChSpecialflag) && "Y,P,N".Contains(dish.ChSuitflag) && !dish.ChAllowanceflag.IsTrue())
                {
                    strDish += "0^";// isRepeat
                }
                else
                {
                    strDish += "1^";// isRepeat
                }
                strDish += dish.ChSuitflag + "^";
                strDish += "|";

                // Dishes without memos add nothing to strMemo; memo quantities are also net of
                // returns.
                if (dish.Memo != null && dish.Memo.Count > 0)
                {
                    foreach (var memo in dish.Memo)
                    {
                        strMemo += o.Billno + "^";
                        strMemo += o.Tables[0].TableNo + "^";
                        strMemo += memo.IntId.ToString() + "^";
                        strMemo += memo.ChNo + "^";  //做法代码
                        strMemo += memo.VchPrintMemo + "^";
                        strMemo += (memo.NumNum - memo.NumBack).ToString() + "^";
                        strMemo += memo.NumPriceAdd.ToString() + "^";
                        strMemo += "|";

                    }

                }
            }
        }

        /// <summary>
        /// 获取客至订单
        /// </summary>
        /// <param name="billno">餐厅单号</param>
        /// <param name="payno">结账单号</param>
        /// <returns>客至平台订单编号</returns>
        public string GetKZCheckoutOrderno(string billno,string payno)
        {
            // Picks the most recently operated kz_orderlist row for the bill and pay number, as
            // SaveKZOrder writes them, and returns its order number or an empty string.
            string sql = string.Format(@"
select vch_fordernum from kz_orderlist where vch_billno = '{0}' and vch_payno = '{1}' order by date_operdate desc limit 1 ", EscapeSql(billno),EscapeSql(payno));
            var kzorderno = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            return kzorderno == null ? "" : kzorderno.ToString();
        }

        /// <summary>
        /// 线下反结账
        /// </summary>
        /// <param name="fOrderNumber">客至订单编号</param>
        /// <param name="billno">餐厅单号</param>
        /// <returns>是否成功</returns>
        public bool KzReturn(string fOrderNumber,string billno,string fOrderOperType,string payType,out string ret)
        {
            // ret carries either the missing-key message or the platform's raw reply; the
            // charge-back uses the same branch-prefixed bill number that KzPay sends.
            ret = string.Empty;
            var sysService = Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Sys.ISysParameterService>();
           
            var setting = sysService.GetCashierSetting(ClientConfig.Current.PosNo);
            if (string.IsNullOrEmpty(setting.kzpass))
            {
                 ret= "未设置客至密钥，请先在参数-收银设置中填写客至密钥！";
                 return false;
            }
            JalviNo.Dinner.KZClient.Bootup.SetkzShopCode(setting.kzpass);
            PaymentMethod method = new PaymentMethod();
            ret = method.ChargeBack(fOrderNumber, ClientConfig.Current.BranchNo + billno, fOrderOperType, payType);
            Middleware.Logger.KZLog("线下反结账结果：" + ret);
            // The reply counts as success when it starts with "200".
            var success = ret.StartsWith("200");

            // For payType "0", a successful reply of the form code|key carries a platform order
            // number. It is stored as a link with an empty pay number, so the next KzPay for this
            // bill picks it up. A missing or empty second part stores nothing.
            if (success && payType=="0")
            {
                var arr = ret.Split('|');
                if (arr.Length > 1)
                {
                    var key = arr[1];
                    
                    if (!string.IsNullOrEmpty(key))
                    {
                        EVMETOR.Middleware.Data.PGSqlHelper helper = _localDbHelper as EVMETOR.Middleware.Data.PGSqlHelper;
                        try
                        {
                            helper.BeginTransaction();

                            string sql = string.Format(@"select 1 from selrofen_kz_order_bill where ch_billno =  '{0}'  and kzorderno = '{1}' ", EscapeSql(billno), EscapeSql(key));
                            int flag = helper.ExecuteScalar<int>(sql);
                            if (flag == 0)
                            {
                                sql = string.Format(@"INSERT INTO selrofen_kz_order_bill
(kzorderno, ch_billno, dt_operdate,ch_payno, iskz)
VALUES
(   '{0}','{1}', '{2}', '{3}',  '0' )
", EscapeSql(key), EscapeSql(billno), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                                helper.Execute(sql);
                            }
                            else
                            {
                                sql = string.Format(@"update selrofen_kz_order_bill set ch_payno = '{0}',iskz = '0',dt_operdate = '{3}'
	 where ch_billno = '{1}' and kzorderno = '{2}'", "", EscapeSql(billno), EscapeSql(key), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                helper.Execute(sql);
                            }

                          
                            helper.CompleteTransaction();
                            
                        }
                        catch (Exception ex)
                        {
                            // A failed local write is rolled back and only logged; the returned
                            // success still reflects the platform reply.
                            helper.AbortTransaction();
                            Middleware.Logger.KZLog("记录客至关联数据失败：" + ex.ToString());
                            
                        }
                    }
                }   
            }
            return success;
        }


        public void RecordTableChanged(string billno1, string tableno1,string tableno2, string state)
        {
            // Nothing is recorded when the feature is off or the client type is "0"; otherwise
            // each call inserts one new kz_orderlist row and never updates an existing one.
            if (!ClientConfig.Current.IsOpenKZ)
            {
                Logger.KZLog(string.Format("客至功能未启用"));
                return;
            }
            Middleware.Logger.KZLog(string.Format("记录客至桌台变更：{0}  {1}  {2}  {3} ", billno1, tableno1, tableno2, state));
            if (ClientConfig.Current.ClientType == "0")
            {
                Middleware.Logger.KZLog(string.Format("标准版不记录"));
                return;
            }
            EVMETOR.Middleware.Data.PGSqlHelper helper = _localDbHelper as EVMETOR.Middleware.Data.PGSqlHelper;
            try
            {
                helper.BeginTransaction();

                // The newest link for billno1 supplies the order number, which is empty when there
                // is none.
                string sql = string.Format(@"select kzorderno from selrofen_kz_order_bill where ch_billno = '{0}' order by dt_operdate desc limit 1", EscapeSql(billno1), EscapeSql(tableno1));
                string kzorderno = helper.ExecuteScalar<string>(sql);
                string _kzorderno = kzorderno ?? "";
             
                    // The state becomes vch_fOrderState; for state "3" the table code holds both
                    // tables, e.g. A01|A02, and otherwise just tableno1.
                    sql = string.Format(@"INSERT INTO kz_orderlist
(vch_fOrderNum, vch_fTableCode, vch_fOrderState,vch_billno, vch_state,date_createdate,date_operdate,int_cnt, vch_memo, vch_payno)
VALUES
(   '{0}','{1}','{6}',  '{2}', '0','{5}', '{5}', 0,  '{3}',  '{4}' )
", EscapeSql(_kzorderno),EscapeSql(state=="3" ? tableno1 + "|" + tableno2 : tableno1) , EscapeSql(billno1),"", "",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),EscapeSql(state));
                    helper.Execute(sql);
                
                

                helper.CompleteTransaction();
                
            }
            catch (Exception ex)
            {
                // Errors are rolled back and logged, not raised, so callers cannot tell whether
                // the row was written.
                helper.AbortTransaction();
                Middleware.Logger.KZLog("记录客至桌台变更数据失败：" + ex.ToString());
             
            }
        }
    }
}
