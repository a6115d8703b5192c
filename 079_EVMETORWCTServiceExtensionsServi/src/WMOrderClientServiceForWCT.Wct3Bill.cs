/*
 * Holds private helpers of the order client service. One fetches a bill by pay number over HTTP
 * and unwraps it from an APIResult envelope, one computes a dish's amount, one prints the order on
 * the POS printer, and one moves rows from one bill number to another in a single database
 * transaction. The helpers share no state and read shop, branch and POS numbers from the global
 * client configuration and context. GetWct3Bill, CalcCurDishCostAmt and UpdateOrderdishNo catch
 * their own exceptions and return null, zero or false; PosPrint does not.
 */
using EVMETOR.PGSQLServer;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Dapper;
using Newtonsoft.Json;
using Npgsql;
using NpgsqlTypes;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Client.Common;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.ClientService.Services;
namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class WMOrderClientServiceForWCT : BaseService, IWMOrderClientService
    {
        /// <summary>
        /// Returns null when the call throws, the response is empty, or the envelope's State is
        /// false.
        /// </summary>
        private WCTBillModel GetWct3Bill(string payno)
        {
            try
            {
                var url = "";
                // Only the IsTest flag chooses between the two hosts; the query string is the same
                // for both and always sends iswm=1.
                if (EVMETOR.Client.Common.ClientConfig.Current.IsTest)
                {
                    url = $"http://test.example/wct3/api/order/GetWct3Bill?shopid={ ClientContext.Current.ShopId}&branchno={Client.Common.ClientConfig.Current.BranchNo}&payno={payno}&iswm=1";
                }
                else {
                    url = $"https://wct3.example/api/order/GetWct3Bill?shopid={ ClientContext.Current.ShopId}&branchno={Client.Common.ClientConfig.Current.BranchNo}&payno={payno}&iswm=1";
                }
                var result = EVMETOR.Middleware.HttpClient.CreateGetHttpResponseToStr(url);
                Middleware.Logger.WriteWCT3WMLog($"GetWct3Bill 结果:{result}");
                if(!string.IsNullOrEmpty(result))
                {
                    var apiResult = JsonConvert.DeserializeObject<APIResult>(result);
                    if (apiResult.State)
                    {
                        // Data passes through TryStr and is parsed a second time, this time into
                        // the bill model.
                        return JsonConvert.DeserializeObject<WCTBillModel>(apiResult.Data.TryStr());
                    }
                }
            }
            catch (Exception ex)
            { 
                Middleware.Logger.ErrorLog("GetWct3Bill 发生异常！", ex);
            }
            return null;
        }
        /// <summary>
        ///  计算菜品实际发生金额
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private decimal CalcCurDishCostAmt(IList<OrderDishModel> orderDishes, OrderDishModel item)
        {
            try
            {
                // Suit members take their quantity from the parent package: the loop scans
                // backwards, so it picks the last dish in the list whose ChDishno matches this
                // item's ChSuitno and whose ChSuitflag is "P".
                if (item.ChSuitflag.IsTrue())
                {
                    OrderDishModel pdish = null;
                    for (int i = orderDishes.Count - 1; i >= 0; i--)
                    {
                        if (orderDishes[i].ChDishno.Trim().Equals(item.ChSuitno.Trim()) && orderDishes[i].ChSuitflag.Equals("P"))
                        {
                            pdish = orderDishes[i];
                            break;
                        }
                    }
                    if (pdish != null)
                    {
                        // The member's own NumNum is ignored; for example, parent quantity 3 with
                        // 1 returned, member price 5, add-on 2, allowance 0 gives (3-1)*5+2+0 =
                        // 12.
                        return (pdish.NumNum - pdish.NumBack) * item.NumPrice + item.NumPriceAdd + item.NumAllowance;
                    }
                    // A member with no matching parent contributes zero.
                    return 0m;
                }
                else
                {
                    // For example, NumNum 4, NumBack 1, NumPrice 10, NumPriceAdd 0, NumAllowance 2
                    // gives (4-1)*10+0+2 = 32.
                    return (item.NumNum - item.NumBack) * item.NumPrice + item.NumPriceAdd + item.NumAllowance;
                }
            }
            catch (Exception ex)
            {
                Middleware.Logger.ErrorLog("CalcCurDishCostAmt 发生异常！", ex);
                // Any exception, such as Trim on a null dish or suit number, yields zero instead
                // of propagating.
                return 0m;
            }

        }
        /// <summary>
        /// Prints only when this POS's cashier setting enables bill printing, the first table has
        /// dishes, and the printer initializes; it then prints PrintBillNum copies.
        /// </summary>
        private static void PosPrint(OrderMasterModel Order, CheckoutMasterModel _checkout)
        {
            GSysParams.GetSysXmlParms("DeviceSetting");
            var printsetfilmodel = CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);
            if (!printsetfilmodel.BillPrint) return;
            var posdevice = new GPosDeviceSingle();
            IList<OrderDishModel> dishesEx = Order.Tables[0].OrderDishes;
            if (dishesEx == null || dishesEx.Count < 1) return;
            if (posdevice.InitPrinter(false, false, true, "", "", "", 0f))
            {
                for (int i = 0; i < printsetfilmodel.PrintBillNum; i++)
                {
                    // The passed objects are changed in place: the checkout loses its table number
                    // and zero-priced presented dishes get NumPriceOrg back, so callers see these
                    // changes; only the first copy's pass actually alters anything.
                    _checkout.Tableno = string.Empty;
                    foreach (var item in Order.Tables[0].OrderDishes)
                    {
                        if (item.NumPrice == 0 && item.ChPresentflag == "Y")
                        {
                            item.NumPrice = item.NumPriceOrg;
                        }
                    }
                    posdevice.PrintData(Order, _checkout, "微订单", null, null);
                }
            }
        }
        /// <summary>
        /// Memo rows are updated first because their subquery finds dish rows still under oldNo;
        /// updating dishes first would leave memos unmatched. Only unsaved dishes (ch_saveflag '0')
        /// on the given table move.
        /// </summary>
        private bool UpdateOrderdishNo(string oldNo, string newNo, string tableno)
        {
            // Single quotes are doubled so each value fits inside the quoted literals of the
            // interpolated statements; a null value becomes an empty literal.
            var safeOldNo = oldNo == null ? null : oldNo.Replace("'", "''");
            var safeNewNo = newNo == null ? null : newNo.Replace("'", "''");
            var safeTableno = tableno == null ? null : tableno.Replace("'", "''");
            using (var dbcmd = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {

                try
                {
                    dbcmd.BeginTransaction();
                    var strSql = $"update selrofen_u_tmp_orderdish_memo set ch_billno = '{safeNewNo}' where ch_billno = '{safeOldNo}' and  ch_tableno = '{safeTableno}' and int_id in (select int_id from selrofen_u_tmp_orderdish where ch_billno = '{safeOldNo}' and  ch_tableno = '{safeTableno}' and  ch_saveflag = '0') ";
                    dbcmd.Execute(strSql);
                    strSql =
                        $"update selrofen_u_tmp_orderdish set ch_billno = '{safeNewNo}' where ch_billno = '{safeOldNo}' and  ch_tableno = '{safeTableno}' and  ch_saveflag = '0' ";
                    dbcmd.Execute(strSql);
                    // Master and togo rows are matched by bill number alone, not by table.
                    strSql = $"update selrofen_u_tmp_master set ch_billno = '{safeNewNo}' where ch_billno = '{safeOldNo}'  ";
                    dbcmd.Execute(strSql);
                    strSql =
                                    $"update selrofen_u_tmp_table set ch_billno = '{safeNewNo}' where ch_billno = '{safeOldNo}' and  ch_tableno = '{safeTableno}' ";
                    dbcmd.Execute(strSql);
                    strSql =
                       $"update selrofen_u_togo set ch_billno = '{safeNewNo}' where ch_billno = '{safeOldNo}' ";
                    dbcmd.Execute(strSql);
                    // All five updates commit together; any exception aborts the transaction and
                    // returns false.
                    dbcmd.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    Middleware.Logger.WriteWCT3WMLog("更新菜品单号数据异常", ex);
                    dbcmd.AbortTransaction();
                    return false;
                }
            }
            return true;
        }
    }
}
