/*
 * Keeps restaurant bills held in PostgreSQL temp tables in step with checkout and printing.
 * UpdateOrderdishNo moves a bill's dish, memo, master and table rows to a new bill number in one
 * transaction, and RollBackDishNo undoes that move. PosPrint prints checkout receipts and
 * KC_PrintTotal prints a counter dish total. GetOrder finds the bill number with GetBillNo, parses
 * the member JSON and hands both to ReturnOrder. ReturnOrder checks that the bill exists, loads
 * the temp order, applies the member, prices the order with CheckoutMasterModel.Calcuate, turns
 * each dish into a ReturnOrderDetailInfo and links an external order number in
 * selrofen_kz_order_bill. Bill, table and order numbers are escaped with SqlLiteral before they go
 * into string.Format SQL, and errors are logged and reported through return values instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using Newtonsoft.Json;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using static EVMETOR.Middleware.CommFunc;
using PGSqlHelper = EVMETOR.Middleware.Data.PGSqlHelper;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using EVMETOR.PGSQLServer;
using EVMETOR.Core;
using AutoMapper;
using IDBHelper = EVMETOR.Middleware.Data.PGSqlHelper;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.KZService.Service
{
    /// <summary>
    /// 订单相关服务
    /// </summary>
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlLiteral(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal in the
            // formatted SQL, for example O'Neil becomes O''Neil. A null value stays null, and
            // string.Format writes it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 更新台账号 并更新已打印的菜品
        /// </summary>
        /// <returns></returns>
        private bool UpdateOrderdishNo(string oldNo, string newNo, string tableno)
        {
            // Each call opens its own helper on the configured connection, and the using block
            // disposes it whether the method returns true or false.
            using (IDBHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // All four statements share one transaction, so memo, dish, master and table
                    // rows either all move to newNo or none of them do.
                    helper.BeginTransaction();
                    //1.1更改菜品单号
                    string sql = string.Format("update selrofen_u_tmp_orderdish_memo set ch_billno = '{0}' where ch_billno = '{1}' and  ch_tableno = '{2}' and int_id in (select int_id from selrofen_u_tmp_orderdish where ch_billno = '{1}' and  ch_tableno = '{2}' and  ch_saveflag = '0') ", SqlLiteral(newNo), SqlLiteral(oldNo), SqlLiteral(tableno));
                    // The memo update has to run before the dish update. Its subquery finds int_id
                    // values by the old bill number in selrofen_u_tmp_orderdish, and once those
                    // dishes carry newNo the subquery would match nothing.
                    helper.Execute(sql);

                    sql = string.Format("update selrofen_u_tmp_orderdish set ch_billno = '{0}' where ch_billno = '{1}' and  ch_tableno = '{2}' and  ch_saveflag = '0' ", SqlLiteral(newNo), SqlLiteral(oldNo), SqlLiteral(tableno));
                    // Only dishes with ch_saveflag '0' on this table are moved. Other dish rows
                    // keep oldNo.
                    helper.Execute(sql);

                    //1.2单据
                    sql = string.Format("update selrofen_u_tmp_master set ch_billno = '{0}' where ch_billno = '{1}'  ", SqlLiteral(newNo), SqlLiteral(oldNo));
                    // The master row is matched on bill number alone, with no table condition.
                    helper.Execute(sql);
                    //1.3台账
                    sql = string.Format("update selrofen_u_tmp_table set ch_billno = '{0}' where ch_billno = '{1}' and  ch_tableno = '{2}' ", SqlLiteral(newNo), SqlLiteral(oldNo), SqlLiteral(tableno));
                    helper.Execute(sql);
                    // The commit comes only after all four statements have succeeded.
                    helper.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    // A failure is logged and the transaction aborted, and the caller gets false
                    // instead of an exception.
                    Middleware.Logger.KZLog("更新菜品单号数据异常", ex);
                    helper.AbortTransaction();
                    return false;
                }
            }
            // Reached only when no statement threw, so true means all rows now carry newNo.
            return true;
        }
        
        /// <summary>
        /// 如果是无台账单下单 下单失败回滚账单
        /// </summary>
        /// <returns></returns>
        private bool RollBackDishNo(string oldNo, string newNo, string tableno)
        {
            //这里只处理无台账单的情况
            if (oldNo.StartsWith("T"))
            {
                // Runs only when oldNo starts with "T". For any other bill nothing is changed and
                // the method still returns true. The format arguments are swapped compared with
                // UpdateOrderdishNo, so rows carrying newNo go back to oldNo.
                using (IDBHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    try
                    {
                        helper.BeginTransaction();
                        //1.1更改菜品单号
                        string sql = string.Format("update selrofen_u_tmp_orderdish_memo set ch_billno = '{0}' where ch_billno = '{1}' and  ch_tableno = '{2}' and int_id in (select int_id from selrofen_u_tmp_orderdish where ch_billno = '{1}' and  ch_tableno = '{2}' and  ch_saveflag = '0') ", SqlLiteral(oldNo), SqlLiteral(newNo), SqlLiteral(tableno));
                        // The memo update runs before the dish update for the same reason as in
                        // UpdateOrderdishNo: the subquery looks the dishes up by their current
                        // bill number, newNo.
                        helper.Execute(sql);

                        sql = string.Format("update selrofen_u_tmp_orderdish set ch_billno = '{0}' where ch_billno = '{1}' and  ch_tableno = '{2}' and  ch_saveflag = '0' ", SqlLiteral(oldNo), SqlLiteral(newNo), SqlLiteral(tableno));
                        helper.Execute(sql);

                        //1.2单据
                        sql = string.Format("delete from selrofen_u_tmp_master  where ch_billno = '{0}' ", SqlLiteral(newNo));
                        // Master and table rows under newNo are deleted instead of renamed back.
                        // This leaves the dish and memo rows under oldNo and removes the newNo
                        // bill and table rows.
                        helper.Execute(sql);
                        //1.3台账
                        sql = string.Format("delete from  selrofen_u_tmp_table  where ch_billno = '{0}' and  ch_tableno = '{1}' ", SqlLiteral(newNo), SqlLiteral(tableno));
                        helper.Execute(sql);
                        // The dish renames and both deletes are committed together.
                        helper.CompleteTransaction();
                    }
                    catch (Exception ex)
                    {
                        Middleware.Logger.KZLog("回滚菜品数据异常", ex);
                        // Any failing statement aborts the whole rollback, logs the error and
                        // returns false.
                        helper.AbortTransaction();
                        return false;
                    }
                }
            }
            // True covers both a completed rollback and a bill that needed no rollback.
            return true;
        }

        /// <summary>
        /// 点菜单打印
        /// </summary>
        /// <param name="Order"></param>
        private static void PosPrint(OrderMasterModel Order,CheckoutMasterModel _checkout)
        {
            var deviceSetting = GSysParams.GetSysXmlParms("DeviceSetting");

            // The cashier setting for this POS decides whether a receipt is printed at all and how
            // many copies.
            var setting = EVMETOR.Middleware.CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);
            //收银设置是否模式
            if (!setting.BillPrint)
            {
                return;
            }
            // Only the first table's dishes are checked, and a null or empty dish list prints
            // nothing.
            IList<OrderDishModel> dishCooklist = Order.Tables[0].OrderDishes;

            if (dishCooklist == null || dishCooklist.Count < 1)
            {
                return;
            }
            // Nothing is printed when printer initialization returns false. The first table's
            // number goes to the printer.
            if (GPosDevice.InitPrinter(false, true, false, Order.Tables[0].TableNo, "1", "", 0.0f))
            {
                // Prints setting.PrintBillNum copies. A value of zero or less prints none.
                for (int i = 0; i < setting.PrintBillNum; i++)
                {
                    // The title is "暂结单" for a prepaid order. Otherwise it is "[自取]结账单" when
                    // fEatModel is "2" and "结账单" in every other case.
                    GPosDevice.PrintData(Order, _checkout, (Order.IsPrePay ? "暂结单" : (Order.fEatModel == "2"?"[自取]结账单":"结账单")));
                    
                }
            }
        }

        /// <summary>
        /// 后厨出品单/打包单
        /// </summary>
        /// <param name="billNo"></param>
        public static void KC_PrintTotal(OrderMasterModel printOrder)
        {
            // Every failure, including reading the settings, is caught and logged, so a print
            // problem never reaches the caller.
            try
            {
                // The mode is compared after ToUpper, so any casing of "table" skips printing.
                if (ClientConfig.Current.SaleMode.ToUpper() != "TABLE")
                {
                    SysSettingModel.OrderDishSettingModel orderDishSettingModel = CommFunc.GetOrderDishSetting(ClientConfig.Current.PosNo);
                    // A missing dish setting or a false KcPrintTotal flag skips printing without
                    // an error.
                    if (orderDishSettingModel != null)
                    {
                        if (orderDishSettingModel.KcPrintTotal)
                        {
                            // Printing happens only if the printer initializes for the first
                            // table's number. The order is printed with the title "柜台点菜单".
                            if (GPosDevice.InitPrinter(false, true, false, printOrder.Tables[0].TableNo, "2", "", 0.0f))
                            {
                                GPosDevice.KcPrintOrderDish(printOrder, "柜台点菜单");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        #region 9.2.1    通过下单信息获取账单明细

        /// <summary>
        /// 通过下单信息获取账单明细
        /// </summary>
        /// <param name="tableno">台位编号</param>
        /// <param name="kind">取账单明细类型</param>
        /// <returns>返回账单明细</returns>
        public APIResult GetOrder(string tableno, string kind, string memberJson, bool isDiscount, string shopMode, string fOrderNumber, string fThirdOrderNum)
        {
            // This starting value is always replaced: by the GetBillNo result, then by the
            // ReturnOrder result, or by the catch block.
            APIResult apiRet = new APIResult() { State = true };

            Logger.KZLog(string.Format("GetOrder开始 tableno:{0} kind:{1}  memberJson:{2} isDiscount:{3},fOrderNumber:{4}", tableno, kind, memberJson, isDiscount, fOrderNumber));

            try
            {
                string existBillNo;

                // GetBillNo's Data is the bill number. When Data is null, an empty bill number
                // goes on to ReturnOrder, which then finds no dishes and reports the bill as not
                // found.
                apiRet = GetBillNo(tableno, kind, false, "", "");//结账获取单号 这边不带参数

                existBillNo = apiRet.Data == null ? "" : apiRet.Data.ToString();

                // When the JSON deserializes to null, an empty MemberInfo stands in. Its memberNo
                // is then empty, so ReturnOrder looks up no member.
                MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                if(memberInfo == null)
                {
                    memberInfo = new MemberInfo();
                }

                // kind is always "1" here, so ReturnOrder also requires the table row and reads
                // person count, memo and open time from it.
                apiRet = ReturnOrder(existBillNo, "1", tableno, memberInfo, fOrderNumber);

                

                Logger.KZLog(string.Format("GetOrder返回结果：{0} ", JsonConvert.SerializeObject(apiRet)));

                return apiRet;
            }
            catch (Exception ex)
            {
                Logger.KZLog("GetOrder异常:" + ex.ToString());
                // Any exception, including one from parsing memberJson, becomes a failed result
                // carrying the exception message.
                return new APIResult() { State = false, Msg = ex.Message };
            }


        }

        /// <summary>
        /// 查询线下订单
        /// </summary>
        /// <param name="billno">单号</param>
        /// <param name="kind">类型 1 结账查询账单 2查询账单（信息） 3下单查询账单2</param>
        /// <param name="tableno">台号</param>
        /// <returns></returns>
        public APIResult ReturnOrder(string billno, string kind, string tableno, MemberInfo member, string fOrderNumber = "")
        {
            Logger.KZLog("ReturnOrder查询线下订单 billno:" + (billno ?? "") + "  kind:" + (kind ?? "") + " tableno:" + (tableno ?? "") + " member:" + (member == null ? "无" : member.memberNo) + " fOrderNumber:" + (fOrderNumber ?? ""));
            // The result starts as failed and is set to true only after every dish has been
            // mapped.
            var ret = new APIResult() { State = false };
            var returnOrderDetailInfoList = new List<ReturnOrderDetailInfo>();
            using (IDBHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    var sql = string.Format(@"SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = '{0}'", SqlLiteral(billno));
                    // The bill counts as existing only if at least one dish row has this bill
                    // number. When the query result converts to an empty string, the bill is
                    // reported as not found.
                    if (string.IsNullOrEmpty(helper.ExecuteQueryAsSingle(sql, CommandType.Text, null).ToStr()))
                    {
                        ret.State = false;
                        ret.Msg = "未找到需要结账的账单，请确认是否已经结账!";
                        // Even a failure returns Data as a list with one placeholder row whose
                        // issuccess is N and whose ret_message holds the error. Callers therefore
                        // always receive a list.
                        returnOrderDetailInfoList = new List<ReturnOrderDetailInfo>() {new ReturnOrderDetailInfo()
                        {ch_billno = billno, issuccess = YN.N.ToString(), ret_message = ret.Msg, ch_tableno = tableno, kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), num_num = 0, num_price = 0, num_price_add = 0, int_discount = 0, num_amt = 0, ch_dishno = "", ch_dishname = "", ch_seriesno = "", vch_seriesname = "", vch_spec = "", ch_typeno = "", vch_typename = "", num_amt_org = "0",dishmemo="",int_person = 0,vch_billmemo="",ch_type="1" } };
                        ret.Data = returnOrderDetailInfoList;
                        return ret;
                    }


                    // These defaults are used when kind is not "1": one person, the current time
                    // and an empty memo.
                    int int_person = 1;
                    string kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string vch_billmemo = string.Empty;
                    // Only kind "1" reads the table row, and a missing table row is an error for
                    // that kind.
                    if (kind == "1")
                    {
                        //获取台账信息
                        sql = string.Format(@"Select  int_person, vch_memo, dt_operdate
	from selrofen_u_tmp_table 
	where ch_billno = '{0}' AND ch_tableno = '{1}' limit 1", SqlLiteral(billno), SqlLiteral(tableno));

                        DataTable dt = helper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);
                        if (dt == null || dt.Rows.Count == 0)
                        {

                            ret.State = false;
                            ret.Msg = "未找到开台信息!";
                            returnOrderDetailInfoList = new List<ReturnOrderDetailInfo>() {new ReturnOrderDetailInfo()
                            {ch_billno = billno, issuccess = YN.N.ToString(), ret_message = "错误：" + ret.Msg, ch_tableno = tableno, kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), num_num = 0, num_price = 0, num_price_add = 0, int_discount = 0, num_amt = 0, ch_dishno = "", ch_dishname = "", ch_seriesno = "", vch_seriesname = "", vch_spec = "", ch_typeno = "", vch_typename = "", num_amt_org = "0",dishmemo="",int_person = 0,vch_billmemo="",ch_type="1" } };
                            ret.Data = returnOrderDetailInfoList;
                            return ret;
                        }
                        int_person = dt.Rows[0]["int_person"].TryInt();
                        vch_billmemo = dt.Rows[0]["vch_memo"].ToStr();
                        // DateTime.Parse throws when dt_operdate is null or cannot be parsed. The
                        // outer catch then fails the whole call with that message.
                        kd_date = DateTime.Parse(dt.Rows[0]["dt_operdate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    }


                    //获取账单汇总信息
                    sql = string.Format(@"SELECT sum ( ( num_num - COALESCE( num_back,0))* num_price + num_price_add )
		FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' AND COALESCE( ch_payno,'') = '' ", SqlLiteral(billno), SqlLiteral(tableno));
                    // Sums the unpaid dishes (empty ch_payno) as (num_num - num_back) * num_price
                    // + num_price_add per row. For example, 3 ordered, 1 returned, price 10 and
                    // add-on 2 gives 22.
                    decimal bill_Cost = helper.ExecuteQueryAsSingle(sql, CommandType.Text, null).ToStr().TryDec();
                    sql = string.Format(@"SELECT  sum ( case when ch_presentflag = 'Y' then 0 else( ( num_num - num_back ) *  num_price + num_price_add ) * ( 1 - int_discount * 0.01) end)
		FROM selrofen_u_tmp_orderdish WHERE ch_billno =  '{0}' AND ch_tableno =  '{1}' AND COALESCE( ch_payno,'') = '' ", SqlLiteral(billno), SqlLiteral(tableno));
                    // Presented dishes count as 0. Other dishes count as their row cost times (1 -
                    // int_discount * 0.01), so 22 with int_discount 90 gives 2.2.
                    decimal bill_Discount = helper.ExecuteQueryAsSingle(sql, CommandType.Text, null).ToStr().TryDec();
                    decimal bill_Present = 0.00M;
                    decimal bill_Bday = bill_Cost - bill_Discount - bill_Present;
                    // The temp order is loaded through IOrderTempService, using the table, the
                    // bill and the current time. A null order becomes an error row.
                    var _Orders = ServiceProxy.Create<IOrderTempService>().GetOrderTempMasterByBillNo(new DiningTableModel() { Tableno = tableno, Billno = billno, Opertime = DateTime.Now });
                    if (_Orders == null)
                    {
                        ret.State = false;
                        ret.Msg = "未找到相应的订单点菜信息!";
                        returnOrderDetailInfoList = new List<ReturnOrderDetailInfo>() {new ReturnOrderDetailInfo()
                        {ch_billno = billno, issuccess = YN.N.ToString(), ret_message = "错误：" + ret.Msg, ch_tableno = tableno, kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), num_num = 0, num_price = 0, num_price_add = 0, int_discount = 0, num_amt = 0, ch_dishno = "", ch_dishname = "", ch_seriesno = "", vch_seriesname = "", vch_spec = "", ch_typeno = "", vch_typename = "", num_amt_org = "0",dishmemo="",int_person = 0,vch_billmemo="",ch_type="1" } };
                        ret.Data = returnOrderDetailInfoList;
                        return ret;
                    }

                    VipMemberModel currentMember = null;

                    if (member != null && !string.IsNullOrEmpty(member.memberNo))
                    {
                        // The member is looked up by number within the owner branch, and the first
                        // match is used. No match leaves currentMember null and the order without
                        // a member.
                        var memberList = Middleware.ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).GetMultMember(member.memberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true);
                        if (memberList != null && memberList.Count > 0)
                        {
                            currentMember = memberList[0];
                        }
                    }
                    if (currentMember != null)
                    {
                        // The member number is written onto every dish of every table before
                        // OrderTmpTOMaster converts the order, so the converted dishes carry it.
                        _Orders.Tables.ToList().ForEach(t =>
                        {
                            t.OrderDishes.ToList().ForEach(d => { d.VchMemberno = currentMember.Memberno; });
                        });
                    }

                    var _Order = Wct3BusinessService.OrderTmpTOMaster(_Orders);
                    // A fresh checkout record for this POS and business date. Calcuate fills in
                    // its totals from the converted order.
                    var _checkout = new CheckoutMasterModel()
                    {
                        //收银员
                        OperID = _Order.OperID,
                        //结账日期
                        DtOperdate = DateTime.Now,
                        Discount = 0,
                        Present = 0.0M,
                        PayDiscount = 0.00M,
                        //结账状态
                        State = YN.Y.ToString(),
                        //机器码
                        Computer = vchComputer,
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0.00M,
                        Giftflag = YN.N.ToString(),
                        Upflag = YN.N.ToString(), //默认为N
                        DtDate = ClientConfig.Current.CurrentSettime,
                        IsExitChcekout = false,
                    };

                    if (currentMember != null)
                    {
                        // The member is attached only when found, so Calcuate sees the member only
                        // in that case.
                        _checkout.VipMember = currentMember;
                    }

                    SysSettingModel.CashierSettingModel cashierSetting = SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
                    // Calcuate prices the order with this POS's cashier setting, and its Cost,
                    // Discount and Present replace the SQL sums above.
                    _checkout.Calcuate(_Order, cashierSetting, "02");
                    bill_Cost = _checkout.Cost;
                    bill_Discount = _checkout.Discount;
                    bill_Present = _checkout.Present;
                    bill_Bday = bill_Cost - bill_Discount - bill_Present;

                    {
                        // Both lookups run once per bill, and every detail row gets the same
                        // values. The first finds the unpaid external order number. The second
                        // counts checkout detail rows on this bill whose vch_computer starts with
                        // 餐易 and whose memo is non-empty.
                        var _tempKzOrderNo = helper.ExecuteQueryAsSingle(
                           string.Format(@"select kzorderno from selrofen_kz_order_bill where ch_billno = '{0}' and coalesce(ch_payno,'') = ''", SqlLiteral(billno)),
                           System.Data.CommandType.Text, null);
                        var _tempextorderno = helper.ExecuteQueryAsSingle(
                           string.Format(@"select count(1) from selrofen_u_checkout_master a 
inner join selrofen_u_checkout_detail b on a.ch_payno = b.ch_payno and coalesce(b.vch_computer,'') like '餐易%' and coalesce(b.vch_memo) != ''
where a.ch_billno = '{0}' ", SqlLiteral(billno)),
                   System.Data.CommandType.Text, null);

                        // Only the first table's dishes become detail rows, one row per dish.
                        foreach (var _Dish in _Order.Tables[0].OrderDishes)
                        {
                            // num_num is the quantity after returns. num_amt is 0 for a presented
                            // dish and otherwise net quantity * price * int_discount/100 +
                            // NumPriceAdd, so 2 at price 10 with int_discount 90 and add-on 2
                            // gives 20. fIsOnlineCanMofifyPrice is "0" only when ChConsult is "0",
                            // the dish is not presented, it has no allowance, and ChSpecialflag
                            // and ChSuitflag are each "N" or empty, because Contains tests for a
                            // substring of "N".
                            var _ret = new ReturnOrderDetailInfo()
                            {
                                ch_billno = billno,
                                issuccess = YN.Y.ToString(),
                                ret_message = "OK",
                                ch_tableno = tableno,
                                ch_tablename = _Order.Tables[0].TableName,
                                num_price_org = _Dish.NumPriceOrg,
                                int_id = _Dish.IntId,
                                num_num = _Dish.NumNum - _Dish.NumBack,
                                num_price = _Dish.NumPrice,
                                num_price2 = _Dish.NumPrice * (_Dish.IntDiscount * 1.00M / 100),
                                num_price_add = 0,
                                int_discount = _Dish.IntDiscount,
                                num_amt = _Dish.ChPresentflag.IsTrue() ? 0 : (_Dish.NumNum - _Dish.NumBack) * _Dish.NumPrice * (_Dish.IntDiscount * 1.00M / 100) + _Dish.NumPriceAdd,
                                num_amt_org = _Dish.NumPriceOrg1 != null ? _Dish.NumPriceOrg1.ToStr() : _Dish.NumPriceOrg.ToStr(),//柜台允许修改价格时 要放NumPriceOrg1
                                num_price_add_tmp = _Dish.ChSuitflag == YN.N.ToString() ? _Dish.NumPriceAddSuit.TryDec() : 0.0M,
                                dishmemo = "",
                                int_person = int_person,
                                vch_billmemo = vch_billmemo,
                                ch_type = "2",
                                kd_date = kd_date,
                                ch_dishno = _Dish.ChDishno,
                                ch_dishname = _Dish.ChDishName,
                                ch_seriesno = _Dish.Dish.ChSeriesno,
                                vch_seriesname = _Dish.Dish.ChSeriesName,
                                vch_spec = _Dish.VchSpec,
                                ch_typeno = _Dish.Dish.ChTypeno,
                                vch_typename = _Dish.Dish.ChTypeName,
                                ch_presentflag = _Dish.ChPresentflag,
                                int_flowid = _Dish.IntId,
                                fTicketSplitMoney = _Dish.VchChktext.TryDec(),
                                fTicketSplitMoneyOfPos = _Dish.NumAllowance.TryDec() - (_Dish.ChSuitflag == YN.N.ToString() ? 0.0M : _Dish.NumPriceAddSuit.TryDec()),
                                kz_flowid = _Dish.kz_flowid,
                                kzorderno = _tempKzOrderNo.TryStr(),
                                fExtOrderNum = _tempextorderno.TryStr(),
								fIsOnlineModifyPrice = "0",
								fIsOnlineCanMofifyPrice =
                                (_Dish.ChConsult == "0" && !_Dish.ChPresentflag.IsTrue() &&
                                YN.N.ToString().Contains(_Dish.ChSpecialflag) && YN.N.ToString().Contains(_Dish.ChSuitflag) &&
                                !_Dish.ChAllowanceflag.IsTrue()) ? "0" : "1",
                            };
                            // The print memos are joined with commas and the trailing comma is
                            // trimmed, so "less salt" and "no onion" become "less salt,no onion".
                            // A dish without memos keeps an empty string.
                            if (_Dish.Memo != null)
                            {
                                foreach (var _Memo in _Dish.Memo)
                                {
                                    _ret.dishmemo += (_Memo.VchPrintMemo + ",");
                                }
                                _ret.dishmemo = _ret.dishmemo.TrimEnd(',');
                            }
                            
                            // Branch and suit flag are set after the initializer, and every row
                            // gets the same branch.
                            _ret.branchno = ClientConfig.Current.BranchNo;
                            _ret.fLineSuitFlag = _Dish.ChSuitflag;
                            returnOrderDetailInfoList.Add(_ret);
                        }
                    }

                    // Success is recorded before the external-order link step, whose own catch
                    // only logs. A failed link therefore never changes the returned result.
                    ret.State = true;
                    ret.Data = returnOrderDetailInfoList;

                    try
                    {
                        // The link step runs only when an external order number is given.
                        if (!string.IsNullOrEmpty(fOrderNumber))
                        {
                            var sql0 = string.Format(@"select 1 from selrofen_kz_order_bill where ch_billno = '{0}' and COALESCE(kzorderno,'')<>'' and COALESCE(ch_payno,'') = ''", SqlLiteral(billno));
                            var kzresult = helper.ExecuteQueryAsSingle(sql0, CommandType.Text, null).TryInt();
                            // If the bill already has a non-empty external order number with no
                            // pay number, nothing is written. Otherwise the given number is
                            // linked.
                            if(kzresult <= 0)
                            {
                                var sql1 = string.Format(@"select 1 from selrofen_kz_order_bill where ch_billno = '{0}' and kzorderno = '{1}'", SqlLiteral(billno), SqlLiteral(fOrderNumber));
                                var result = helper.ExecuteQueryAsSingle(sql1, CommandType.Text, null);
                                IDictionary<string, DbParameter[]> excuteParam = new Dictionary<string, DbParameter[]>();
                                // An existing row for this bill and order number is updated with
                                // the checkout's pay number, iskz '0' and the current time.
                                // Without such a row, a new one is inserted with the same values.
                                if (result.TryInt() > 0)
                                {
                                    excuteParam.Add(string.Format(@"update selrofen_kz_order_bill set ch_payno = '{0}',iskz = '0',dt_operdate = '{3}' where ch_billno = '{1}' and kzorderno = '{2}'", _checkout.Payno, SqlLiteral(billno), SqlLiteral(fOrderNumber), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), null);
                                }
                                else
                                {
                                    sql1 = string.Format(@"INSERT INTO selrofen_kz_order_bill (kzorderno,ch_billno, dt_operdate,ch_payno,iskz)VALUES( '{0}','{1}', '{2}', '{3}',  '0' )", SqlLiteral(fOrderNumber), SqlLiteral(billno), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _checkout.Payno);
                                    excuteParam.Add(sql1, null);
                                }
                                // The chosen update or insert is passed to ExecuteNonQuery as the
                                // only entry of the dictionary, with no parameters.
                                helper.ExecuteNonQuery(excuteParam);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only logged, so ret keeps State true and the dish list.
                        Logger.KZLog("ReturnOrder查询线下订单异常", ex);
                    }
                }
                catch (Exception lastEx)
                {
                    Logger.KZLog("ReturnOrder查询线下订单异常", lastEx);
                    // An unexpected failure anywhere before the link step turns the result into a
                    // failure carrying the exception message.
                    ret.State = false;
                    ret.Msg = lastEx.Message;
                }
            }

            // The whole result, including every detail row, is serialized into the log before it
            // is returned.
            Logger.KZLog("ReturnOrder查询线下订单返回:" + JsonConvert.SerializeObject(ret));
            return ret;
        }
        #endregion
    }
}
