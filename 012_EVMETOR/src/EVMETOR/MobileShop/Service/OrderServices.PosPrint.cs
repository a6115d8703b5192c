/*
 * Rolls back dish-coupon adjustments on an order and saves it, builds and sends mobile POS
 * checkout bills to the printer, prints a counter kitchen ticket, and works out what an order
 * still costs. RollBackDishFav resets the coupon fields on the dishes of the order's first table,
 * converts the order to its temporary form and saves it inside one PostgreSQL transaction.
 * PosPrint and GetPosPrintData share the same preparation: a cashier-setting gate, a per-detail
 * card balance lookup, restoring prices on gifted dishes, and a footer text read from the mobile
 * shop config row. PosPrint sends bills straight to GPosDevice, while GetPosPrintData returns the
 * raw print payloads. The two GetOrderCostAmt overloads compute an amount either straight from the
 * temporary order-dish rows in SQL or by running the full checkout calculation with member or
 * marketing discounts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Linq;

using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;


using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Services.Vip;
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Hardware.Printer;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Data;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;
namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices, IBaseBusiness
    {
        /// <summary>
        /// Undoes dish coupons on the first table of currentOrder and persists the order. Returns
        /// State true with no database work when there are no coupon records or no coupon dishes,
        /// and State false only when the order is missing. Tables must have at least one entry,
        /// because Tables[0] is read before the try block.
        /// </summary>
        public APIResult RollBackDishFav(List<OrderDishDishFav> orderDishDishFavs,OrderMasterModel currentOrder)
        {
            // An empty or null coupon list counts as success before currentOrder is checked, so a
            // null order passes here when nothing is to be rolled back.
            if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
            {
                return new APIResult
                {
                    State = true
                };
            }
            if (currentOrder == null)
            {
                return new APIResult
                {
                    State = false,
                    Msg = "订座信息未查询到,请确认orderid是否正确"
                };
            }
            // A dish counts as coupon-affected only when its memo text contains the coupon marker.
            // Dishes with a null memo are skipped so that Contains is never called on null.
            List<OrderDishModel> orderDishesFav = currentOrder.Tables[0].OrderDishes.ToList().FindAll((OrderDishModel x) => x.VchMemo!=null && x.VchMemo.Contains("菜品券"));
            if (orderDishesFav == null || orderDishesFav.Count == 0)
            {
                return new APIResult
                {
                    State = true
                };
            }
            foreach (var orderDish in orderDishesFav)
            {
                var info = orderDish.VipDishTicket;
                // Dishes without a VipDishTicket keep their fields, and a ticket type outside "0",
                // "1" and "2" leaves the dish unchanged, yet the whole order is still saved below.
                if (info != null)
                {
                    // 券类型：0 赠菜，1 打折菜，2 折价菜
                    if (info.TickeType == "0")
                    {
                        //取消赠菜
                        orderDish.ChPresentflag = "N";
                        // Restores ChConsult from RenbenorSpecFlag, falling back to "0" when that
                        // flag is null.
                        orderDish.ChConsult = (orderDish.RenbenorSpecFlag == null ? "0" : orderDish.RenbenorSpecFlag);
                        orderDish.VchMemo = "";
                    }
                    else if (info.TickeType == "1")
                    {
                        //打折菜
                        orderDish.VchMemo = "";
                        // Spec and consult values come back from their *Org copies, so those
                        // copies must hold the values from before the coupon was applied.
                        orderDish.VchSpec = orderDish.VchSpecOrg;
                        orderDish.ChConsult = orderDish.ChConsultOrg;
                    }
                    else if (info.TickeType == "2")
                    {
                        //折价菜
                        orderDish.VchMemo = "";
                        // Clears both the allowance flag and its amount, so no allowance remains
                        // on the dish after rollback.
                        orderDish.ChAllowanceflag = "N";
                        orderDish.NumAllowance = 0;
                        orderDish.ChConsult = orderDish.ChConsultOrg;
                    }
                }
            }
            APIResult apiResult = new APIResult();
            using (var posPgHelper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {

                    // The save runs inside one transaction: it is committed only when
                    // SaveDishTicketOrder returns true, and aborted when it returns false or
                    // throws.
                    posPgHelper.BeginTransaction();
                    var tempMsg = string.Empty;
                    //保存订单
                    var orderTemp = Wct3BusinessService.OrderTOTmpMaster(currentOrder);
                    // SaveDishTicketOrder reports success as its return value and writes any
                    // message into tempMsg, and both are copied into the result.
                    var currentBackResult = Wct3BusinessService.SaveDishTicketOrder(posPgHelper, orderTemp, ref tempMsg);
                    apiResult.State = currentBackResult;
                    apiResult.Msg = tempMsg;
                    if (currentBackResult)
                    {
                        posPgHelper.CompleteTransaction();
                    }
                    else
                    {
                        posPgHelper.AbortTransaction();
                    }
                    return apiResult;
                }
                catch (System.Exception e)
                {
                    // On an exception the transaction is aborted and the error is logged under the
                    // coupon-save label. The exception message is returned as Msg instead of being
                    // rethrown.
                    posPgHelper.AbortTransaction();
                    Logger.WriteMobileShopLog("菜品券保存", e);
                    return new APIResult
                    {
                        State = false,
                        Msg = e.Message
                    };
                }
            }

        }
        /// <summary>
        /// Prints the checkout bill PrintBillNum times when bill printing is enabled for this POS
        /// and the order's first table has dishes. Nothing is printed if InitPrinter returns false.
        /// </summary>
        private void PosPrint(OrderMasterModel Order, CheckoutMasterModel _checkout)
        {
            var systemParaHelp = GSysParams.GetSysXmlParms("DeviceSetting");
            var cashierSetting = CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);

            if (cashierSetting.BillPrint == false)
            {
                return;
            }
            var orderDishes = Order.Tables[0].OrderDishes;
            // When the checkout has a VIP member, each detail line triggers its own card balance
            // request for the same member number. The decrypted amount is stored as a two-decimal
            // string, for example 12.5 becomes "12.50". These calls run before the empty-dish
            // check below.
            _checkout.Details.ToList().ForEach((CheckoutDetailModel item)=> {
                if(_checkout.VipMember!=null)
                {
                    var _vipMemberService = EVMETOR.Middleware.ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                    var result = _vipMemberService.GetCardCuramount(_checkout.VipMember.Memberno);
                    item.CardAccountAmt=EVMETOR.Core.Utils.SIEncrypt.MdecryptForVip(result.Amount).ToString("0.00");
                }
            });

            // The empty-dish exit comes after the balance lookups, so those remote calls still
            // happen for an order with no dishes.
            if (orderDishes == null || orderDishes.Count < 1)
            {
                return;
            }
           
            if (GPosDevice.InitPrinter(false, true, false, Order.Tables[0].TableNo, "1",""))// 参数：是否重新初始化全部
            {
                //按参数配置的份数打印结账单
                for (int i = 0; i < cashierSetting.PrintBillNum; i++)
                {
                    // Tableno is cleared on every copy, so no printed bill carries the table
                    // number from the checkout model.
                    _checkout.Tableno = string.Empty;
                    foreach (var item in Order.Tables[0].OrderDishes)
                    {
                        // A gifted dish with a zero price gets its original price back and its
                        // special flag set to "N", so the bill shows its value. After the first
                        // copy NumPrice is no longer zero, so later copies leave these dishes as
                        // they are.
                        if(item.NumPrice==0 && item.ChPresentflag== "Y")
                        {
                            item.NumPrice = item.NumPriceOrg;
                            item.ChSpecialflag = "N";
                        }
                    }
                    // The footer setting is read from the database and deserialized again for
                    // every copy. A missing row leaves the default model, and a JSON value of null
                    // yields a null model, which the following check allows for.
                    var sql = @"select sys_var_value From t_sys_mobile_shop_config where sys_var_name='mobileShopConfig'";
                    var mobileShopConfig = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                    var mobileShopConfigModel = new DownloadMobileConfig();
                    if (mobileShopConfig != null)
                    {
                        mobileShopConfigModel = JsonConvert.DeserializeObject<DownloadMobileConfig>(mobileShopConfig.ToString());
                    }
                    var endPrintString = string.Empty;
                    // The footer stays an empty string unless the config has a DownloadSetting
                    // with a non-empty PrintCheckOrderEnd.
                    if(mobileShopConfigModel != null
                        && mobileShopConfigModel.DownloadSetting!=null
                        && !string.IsNullOrEmpty(mobileShopConfigModel.DownloadSetting.PrintCheckOrderEnd))
                    {
                        endPrintString = mobileShopConfigModel.DownloadSetting.PrintCheckOrderEnd;
                    }
                    
                    // Pre-paid orders print under the provisional-bill title, and all others under
                    // the mobile POS checkout title.
                    GPosDevice.PrintData(Order, _checkout, Order.IsPrePay ? "暂结单" : "移动POS结账单",endPrintString);
                }
            }

        }
        /// <summary>
        /// Builds the same checkout bill as PosPrint but returns the printer payloads as an
        /// ArrayList instead of printing them. Returns null when bill printing is disabled or the
        /// first table has no dishes, and an empty list when InitPrinter fails or
        /// MobileShopPrintData returns null. A nonzero prePrint selects the pre-print title, except
        /// on pre-paid orders, where the provisional-bill title always wins.
        /// </summary>
        public ArrayList GetPosPrintData(OrderMasterModel Order, CheckoutMasterModel _checkout, int prePrint = 0)
        {
            var systemParaHelp = GSysParams.GetSysXmlParms("DeviceSetting");
            var cashierSetting = CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);
            ArrayList printStrList = new ArrayList();
            if (cashierSetting.BillPrint == false)
            {
                return null;
            }
            var orderDishes = Order.Tables[0].OrderDishes;
            _checkout.Details.ToList().ForEach(item =>
            {
                if (_checkout.VipMember != null)
                {
                    var _vipMemberService = EVMETOR.Middleware.ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                    var result = _vipMemberService.GetCardCuramount(_checkout.VipMember.Memberno);
                    item.CardAccountAmt = EVMETOR.Core.Utils.SIEncrypt.MdecryptForVip(result.Amount).ToString("0.00");
                }
            });

            if (orderDishes == null || orderDishes.Count < 1)
            {
                return null;
            }

            if (GPosDevice.InitPrinter(false, true, false, Order.Tables[0].TableNo, "1", ""))// 参数：是否重新初始化全部
            {
                // Only one set of payloads is built, whatever PrintBillNum is set to in the
                // cashier settings.
                _checkout.Tableno = string.Empty;
                foreach (var item in Order.Tables[0].OrderDishes)
                {
                    if (item.NumPrice == 0 && item.ChPresentflag == "Y")
                    {
                        item.NumPrice = item.NumPriceOrg;
                        item.ChSpecialflag = "N";
                    }
                }
                var sql = @"select sys_var_value From t_sys_mobile_shop_config where sys_var_name='mobileShopConfig'";
                var mobileShopConfig = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                var mobileShopConfigModel = new DownloadMobileConfig();
                if (mobileShopConfig != null)
                {
                    mobileShopConfigModel = JsonConvert.DeserializeObject<DownloadMobileConfig>(mobileShopConfig.ToString());
                }
                var endPrintString = string.Empty;
                if (mobileShopConfigModel != null
                    && mobileShopConfigModel.DownloadSetting != null
                    && !string.IsNullOrEmpty(mobileShopConfigModel.DownloadSetting.PrintCheckOrderEnd))
                {
                    endPrintString = mobileShopConfigModel.DownloadSetting.PrintCheckOrderEnd;
                }

                var printStrings = GPosDevice.MobileShopPrintData(Order, _checkout, Order.IsPrePay ? "暂结单" : prePrint == 0 ? "移动POS结账单" : "移动POS预打账单", endPrintString);
                if (printStrings != null)
                {
                    // Each print block's strings are added in order and then followed by a line
                    // feed and the bytes 0x1D, 0x56, 0x01, so every block in the list ends with
                    // the same fixed byte sequence.
                    printStrings.ForEach(printString => { 
                        
                        foreach(var prstr in printString.Strs)
                        {
                            printStrList.Add(prstr);
                        }
                        printStrList.Add(new byte[1] { 0x0a });
                        printStrList.Add(new byte[1] { 0x1D });
                        printStrList.Add(new byte[2] { 0x56, 0x01 });
                    });
                    
                }
            }
            return printStrList;
        }
        #region 厨打打印
        /// <summary>
        /// Prints a counter order ticket through the kitchen printer channel ("2") when the sale
        /// mode is not table service and KcPrintTotal is enabled for this POS. The mode check
        /// ignores case, so "table" is treated the same as "TABLE".
        /// </summary>
        private static void KC_PrintTotal(OrderMasterModel printOrder)
        {
            try
            {
                if (ClientConfig.Current.SaleMode.ToUpper() != "TABLE")
                {
                    var cashierSetting = CommFunc.GetOrderDishSetting(ClientConfig.Current.PosNo);
                    // A missing order-dish setting for this POS means no ticket is printed.
                    if (cashierSetting == null)
                    {
                        return;
                    }
                    if (cashierSetting.KcPrintTotal)
                    {
                        //是否打印厨打
                        if (GPosDevice.InitPrinter(false, true, false, printOrder.Tables[0].TableNo, "2",""))
                        {
                            GPosDevice.KcPrintOrderDish(printOrder, "柜台点菜单");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a printer error, is logged and swallowed, so callers
                // never see an exception from this method.
                Logger.Error(ex, true);
            }
        }
        #endregion

        /// <summary>
        /// 获取订单点菜消费的金额 用于调用外卖平台未支付金额
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="kind"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        private decimal GetOrderCostAmt(string billno, string kind, string tableno)
        {
            // Stays 0 if any query throws, because the catch below is empty.
            decimal result = 0;
            using (var posPgHelper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                List<ReturnOrderDetailInfo> dataList = new List<ReturnOrderDetailInfo>();
                try
                {
                    // The factory returns a new parameter array on each call, so every query gets
                    // its own DbParameter instances.
                    Func<DbParameter[]> billParams = () => new DbParameter[2]
                    {
                        posPgHelper.NewAnsiDbParameter("billno", DbType.String, billno),
                        posPgHelper.NewAnsiDbParameter("tableno", DbType.String, tableno)
                    };
                    int CountCount = 0;
                    decimal numAmounts = 0;
                    decimal discountAmount = 0;
                    string sql = string.Empty;
                    // Counts temporary dish rows for this bill and table whose ch_payno matches a
                    // checkout master in state N or T. That count decides whether the sums below
                    // cover every dish row or only rows with an empty ch_payno.
                    sql = @"select count(1) From selrofen_u_checkout_master ma
		                               left join selrofen_u_tmp_orderdish tor on ma.ch_billno=tor.ch_billno 
		                               WHERE ma.ch_billno = :billno AND ma.ch_tableno = :tableno and ch_state in('N','T') and ma.ch_payno=tor.ch_payno ";
                    object countObject = posPgHelper.ExecuteQueryAsSingle(sql, CommandType.Text, billParams());
                    if (countObject != null)
                    {
                        CountCount = Convert.ToInt32(countObject);
                    }
                    #region 查找会导致折扣的菜品金额
                    if (CountCount > 0)
                    {
                        // Sums line totals as (num_num - num_back) * num_price + num_price_add,
                        // with a null num_back treated as 0. Example: 3 ordered, 1 returned, price
                        // 10 and add-on 2 gives (3-1)*10+2 = 22.
                        sql = @"SELECT sum ( ( num_num - COALESCE( num_back,0))* num_price + num_price_add )
		                  FROM selrofen_u_tmp_orderdish WHERE ch_billno = :billno AND ch_tableno = :tableno  ";
                        var amounts = posPgHelper.ExecuteQueryAsSingle(sql, CommandType.Text, billParams()).ToStr();
                        numAmounts = EVMETOR.Core.Extensions.TryDec(amounts);
                        // The second sum scores gifted rows as 0 and every other row as its line
                        // total times (1 - int_discount * 0.01). With the 22 example and
                        // int_discount 90 the row adds 22 * 0.1 = 2.2.
                        sql = @"SELECT  sum ( case when ch_presentflag = 'Y' then 0 else( ( num_num - COALESCE( num_back,0) ) *  num_price + num_price_add ) * ( 1 - int_discount * 0.01) end)
		            FROM selrofen_u_tmp_orderdish WHERE ch_billno =  :billno AND ch_tableno =  :tableno ";
                        var amount = posPgHelper.ExecuteQueryAsSingle(sql, CommandType.Text, billParams()).ToStr();
                        discountAmount = EVMETOR.Core.Extensions.TryDec(amount);
                    }
                    else
                    {
                        // The same two sums, limited to rows whose ch_payno is null or empty, are
                        // used when no matching checkout exists.
                        sql = @"SELECT sum ( ( num_num - COALESCE( num_back,0))* num_price + num_price_add )
		                  FROM selrofen_u_tmp_orderdish WHERE ch_billno = :billno AND ch_tableno = :tableno AND COALESCE( ch_payno,'') = '' ";
                        var amounts = posPgHelper.ExecuteQueryAsSingle(sql, CommandType.Text, billParams()).ToStr();
                        numAmounts = EVMETOR.Core.Extensions.TryDec(amounts);
                        sql = @"SELECT  sum ( case when ch_presentflag = 'Y' then 0 else( ( num_num - COALESCE( num_back,0) ) *  num_price + num_price_add ) * ( 1 - int_discount * 0.01) end)
		            FROM selrofen_u_tmp_orderdish WHERE ch_billno =  :billno AND ch_tableno =  :tableno AND COALESCE( ch_payno,'') = '' ";
                        var amount = posPgHelper.ExecuteQueryAsSingle(sql, CommandType.Text, billParams()).ToStr();
                        discountAmount = EVMETOR.Core.Extensions.TryDec(amount);
                    }
                    #endregion
                    decimal dedAmount = 0.00m;
                    // The result is the first sum minus the second sum minus dedAmount (0).
                    // Continuing the example, 22 - 2.2 - 0 = 19.8.
                    decimal totolAmount = numAmounts - discountAmount - dedAmount;
                    result = totolAmount;
                }
                catch
                { }
            }
            return result;
        }
        /// <summary>
        /// 获取订单点菜消费的金额 用于调用外卖平台未支付金额
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="kind"></param>
        /// <param name="tableno"></param>
        /// <param name="member"></param>
        /// <returns></returns>
        public decimal GetOrderCostAmt(string billno, string kind, string tableno, MemberInfo member)
        {
            //查询会员信息  卡账金额查询
            var tempOrderService = EVMETOR.Middleware.ServiceProxy.Create<IOrderTempService>();
            // Loads the temporary order by table and bill number. Returns 0 when none is found.
            var currentOrderTemp = tempOrderService.GetOrderTempMasterByBillNo(new EVMETOR.Middleware.Models.BaseData.DiningTableModel()
            {
                Tableno = tableno,
                Billno = billno,
                Opertime = System.DateTime.Now
            });

            if (null != currentOrderTemp)
            {
                // A fresh checkout with zeroed discount, present and gift totals, so Calcuate
                // below produces every amount from the order itself.
                CheckoutMasterModel checkout = new CheckoutMasterModel
                {
                    OperID = currentOrderTemp.OperID,
                    DtOperdate = DateTime.Now,
                    Discount = 0,
                    Present = 0,
                    PayDiscount = 0,
                    State = "Y",
                    Computer = Computer.Instance.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Gift = 0,
                    Giftflag = "N",
                    Upflag = "N",
                    DtDate = ClientConfig.Current.CurrentSettime,
                    IsExitChcekout = false
                };
                VipMemberModel currentMemberNew = null;
                // A member is looked up only when a member number is given, and the first match
                // from GetMultMember is used.
                if (member!=null && !string.IsNullOrEmpty(member.memberNo))
                {

                    var vipService = EVMETOR.Middleware.ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                    //获取当前会员或会员卡
                    var members = vipService.GetMultMember(member.memberNo
                                        , ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                    if (members != null && members.Count > 0)
                    {
                        currentMemberNew = members[0];
                    }
                }
                //会员折扣
                if (currentMemberNew!=null)
                {
                    string discountDesc=string.Empty;
                    //会员折扣  赠送菜品  计算
                    CalcMemberDiscount(currentMemberNew, currentOrderTemp, ref discountDesc);
                    //记录 operid memberno 信息
                    currentOrderTemp.Tables.ToList().ForEach(t => {
                        #region 插入会员打折比例
                        t.OrderDishes.ToList().ForEach(d =>
                        {
                            //更改 会员编号
                            d.VchMemberno = currentMemberNew.Memberno;
                        });
                        #endregion
                    });

                }
                else {

                    InitUseMarketingDisProject(currentOrderTemp, checkout, currentOrderTemp.OperID);
                }
                //转换为正式打印订单，计算单价
                OrderMasterModel currentOrderTrue = Wct3BusinessService.OrderTmpTOMaster(currentOrderTemp);
                if (currentMemberNew != null)
                {
                    checkout.VipMember = currentMemberNew;
                }

                var printConfig = SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
                // Calcuate fills Cost, Discount and Present on the checkout from the converted
                // order and the cashier settings for this POS.
                checkout.Calcuate(currentOrderTrue, printConfig);
                //菜品点餐金额
                var dishAmount = checkout.Cost;
                //折扣金额
                var discount = checkout.Discount;
                //赠送
                var present = checkout.Present;
                // Amount due is cost minus discount minus present. For example, 100 - 15 - 10 =
                // 75.
                var totalAmount = dishAmount - discount - present;
                return totalAmount;
            }
            return 0;
        }
        /// <summary>
        /// HIS平台获取会员信息
        /// </summary>
        /// <param name="openid"></param>
        /// <param name="phone"></param>
        /// <param name="memberno"></param>
        /// <param name="sxid"></param>
        /// <returns></returns>
        public APIResult GetMemberInfo(string openid, string phone, string memberno = "", string sxid = "")
        {
            return new APIResult()
            {
                State= true
            };
        }
    }
}
