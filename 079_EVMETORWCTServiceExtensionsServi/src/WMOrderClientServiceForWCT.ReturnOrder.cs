/*
 * Covers the order-side calls of WMOrderClientServiceForWCT: applying a member's discount to a
 * temporary order, building an itemised bill for an open bill number, reading WCT3 switches from
 * the PostgreSQL parameter table, and two private helpers. ReturnOrder first checks
 * selrofen_u_tmp_orderdish for the bill and loads the temporary order through IOrderTempService.
 * It looks the member up through IVipMember and prices them with CalcMemberDiscount. It then
 * converts the order with Wct3BusinessService.OrderTmpTOMaster and runs
 * CheckoutMasterModel.Calcuate. Finally it emits one ReturnOrderDetailInfo per dish, followed by a
 * promotion row and a member-saving row. Results travel back in APIResult's State, Msg and Data,
 * and only OrderDishDis throws when the order cannot be loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using System.Data;
using System.Data.Common;
using Npgsql;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Model;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Data;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.ClientService.Services;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.SocketMiddleware.Interface;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.DaDaServices;
using Dapper;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class WMOrderClientServiceForWCT : BaseService, IWMOrderClientService
    {
       
        /// <summary>
        /// Applies member pricing to a temporary order and reports success in the APIResult; a
        /// member absent from the branch or an empty member object still counts as success.
        /// </summary>
        public APIResult OrderDishDis(string billno, string tableno, string memberJson
           , OrderTempMasterModel order = null)
        {
           
            // A caller-supplied order is used as given and changed in place, so the caller sees
            // the discounts and member numbers written onto its dishes.
            if (order == null)
            {
                // The lookup key is the table number plus the bill number, with the current time
                // as operation time.
                order = ServiceProxy.Create<IOrderTempService>().GetOrderTempMasterByBillNo(new DiningTableModel()
                {
                    Tableno = tableno,
                    Billno = billno,
                    Opertime = DateTime.Now
                });
                if (order == null)
                {
                    // This case throws instead of returning a failed APIResult, so callers must
                    // catch it themselves.
                    throw new Exception("未找到相应的订单点菜信息！");
                }
            }

            // The result starts as a failure and becomes true only on the success paths below.
            APIResult result = new APIResult()
            {
                State = false
            };
            string msg = string.Empty;
          
            // A JSON body of null deserialises to a null MemberInfo, which the next check turns
            // into a success with nothing changed.
            MemberInfo member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
            if (member == null)
            {
                result.State = true;
                return result;
            }

            VipMemberModel memberModel = null;
            IVipMember memberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            // The member is searched within this client's own branch, and only the first match is
            // used when several come back.
            var mlist = memberService.GetMultMember(member.memberNo.ToString(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
            if (mlist != null && mlist.Count > 0)
            {
                memberModel = mlist[0];
            }

            // Starts true so that a member number with no match in the branch returns success
            // without any discount.
            var flag = true;
          
            if (memberModel != null)
            {

                // CalcMemberDiscount decides the outcome and fills msg, which is returned in both
                // the success and the failure case.
                flag = CalcMemberDiscount(memberModel, order, ref msg);
                

                // Every dish on every table is stamped with the member number before the flag is
                // checked, so the order keeps these stamps even when the discount step fails.
                order.Tables.ToList().ForEach(t =>
                {
                    t.OrderDishes.ToList().ForEach(d =>
                    {
                        d.VchMemberno = memberModel.Memberno;
                    });
                });
            }

            // On failure State stays false from its initial value and only the message is set.
            if (!flag)
            {
                result.Msg = msg;
                return result;
            }
            result.State = flag;
            result.Msg = msg;
            return result;
        }

        /// <summary>
        /// Builds the itemised bill for an unpaid bill. Every outcome, failures included, is
        /// returned as ReturnOrderDetailInfo rows with issuccess "Y" or "N", so the client always
        /// gets rows to read.
        /// </summary>
        public APIResult ReturnOrder(string billno, string kind, string tableno, MemberInfo member, string tableMemo = "")
        {
            Middleware.Logger.WriteWCT3WMLog($"查询线下订单billno:{billno}  kind:{kind} tableno:{tableno} member:{((member == null) ? "无" : member.memberNo)}");
            var result = new APIResult() { State = false };
            // The helper is disposed when the block ends, including after the early returns inside
            // it.
            using (var vs = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                List<ReturnOrderDetailInfo> returndel = new List<ReturnOrderDetailInfo>();
                try
                {
                    // Existence check only: any matching row returns 1, and an empty result is
                    // treated as no open bill.
                    string sql = "SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = @billno";
                    // A null bill number is sent as an empty string so the parameter is never
                    // null.
                    if (string.IsNullOrEmpty(vs.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("billno", billno ?? string.Empty) }).ToStr()))
                    {
                        result.State = false;
                        result.Msg = "未找到需要结账的账单，请确认是否已经结账!";
                        // The failure is returned as a single row with issuccess "N" carrying the
                        // message; ch_type "1" marks non-dish rows, while dish rows use "2".
                        returndel.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "N",
                            ret_message = result.Msg,

                            ch_tableno = tableno,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = 0,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 0,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ch_dishno = "",
                            ch_dishname = "",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                        result.Data = returndel;
                        return result;
                    }

                    // Every row reports one person, since no head count is read for the bill.
                    int intPerson = 1;

                    // One timestamp is taken here so that every row of this bill carries the same
                    // kd_date.
                    var opendatetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    var vchBillmemo = string.Empty;


                    // Sums unpaid lines only (empty ch_payno). For example, 3 ordered, 1 returned,
                    // price 10 and add-on 2 gives (3-1)*10+2 = 22.
                    sql = @"SELECT sum ( ( num_num - COALESCE( num_back,0))* num_price + num_price_add )
		                                FROM selrofen_u_tmp_orderdish WHERE ch_billno = @billno AND ch_tableno = @tableno AND COALESCE( ch_payno,'') = '' ";
                    var cost = vs.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("billno", billno ?? string.Empty), new NpgsqlParameter("tableno", tableno ?? string.Empty) }).ToStr().TryDec();
                    // Present lines count as 0, and the others are scaled by (1 -
                    // int_discount*0.01); with int_discount 20 the line of 22 gives 22*0.8 = 17.6.
                    sql = @"SELECT  sum ( case when ch_presentflag = 'Y' then 0 else( ( num_num - num_back ) *  num_price + num_price_add ) * ( 1 - int_discount * 0.01) end)
		                                FROM selrofen_u_tmp_orderdish WHERE ch_billno =  @billno AND ch_tableno =  @tableno AND COALESCE( ch_payno,'') = '' ";
                    var discount = vs.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("billno", billno ?? string.Empty), new NpgsqlParameter("tableno", tableno ?? string.Empty) }).ToStr().TryDec();
                    var present = 0.00M;
                    // These SQL-based figures are replaced further down by the values from the
                    // checkout calculation.
                    var payDiscount = (cost - discount - present);

                    // tableMemo is passed through as the table's Memo when the temporary order is
                    // loaded.
                    var model = EVMETOR.Middleware.ServiceProxy.Create<IOrderTempService>().GetOrderTempMasterByBillNo(new DiningTableModel()
                    {
                        Tableno = tableno,
                        Billno = billno,
                        Opertime = DateTime.Now,
                        Memo = tableMemo
                    });

                    // Same single failure row as above, but with the message prefixed.
                    if (model == null)
                    {
                        result.State = false;
                        result.Msg = "未找到相应的订单点菜信息!";
                        returndel.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "N",
                            ret_message = "错误：" + result.Msg,
                            ch_tableno = tableno,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = 0,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 0,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ch_dishno = "",
                            ch_dishname = "",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                        result.Data = returndel;
                        return result;
                    }
                    VipMemberModel currentMember = null;
                    // The member service is queried only when a non-empty member number was
                    // supplied.
                    if (member != null && !string.IsNullOrEmpty(member.memberNo))
                    {
                        IVipMember memberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                        var mlist = memberService.GetMultMember(member.memberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                        if (mlist != null && mlist.Count > 0)
                        {
                            currentMember = mlist[0];
                        }
                    }
                    if (currentMember != null)
                    {
                        string msg = string.Empty;
                        // The bool result is not checked here, so the bill is still returned when
                        // the discount step reports failure, with the member number still stamped
                        // on every dish.
                        CalcMemberDiscount(currentMember, model, ref msg);
                        model.Tables.ToList().ForEach(t =>
                        {
                            t.OrderDishes.ToList().ForEach(d =>
                            {
                                d.VchMemberno = currentMember.Memberno;
                            });
                        });
                    }

                    // The temporary order is converted to the master model that the checkout
                    // calculation works on.
                    OrderMasterModel om = Wct3BusinessService.OrderTmpTOMaster(model);
                    // Discount, present and gift start at zero so that Calcuate fills them from
                    // the order. DtDate is the client's current settlement time rather than the
                    // calendar date.
                    var ch = new CheckoutMasterModel
                    {
                        OperID = om.OperID,
                        DtOperdate = DateTime.Now,

                        Discount = 0.0m,
                        Present = 0.0m,
                        PayDiscount = 0.0m,
                        State = "Y",
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,


                        Gift = 0.0m,
                        Giftflag = "N",

                        Upflag = "N",
                        DtDate = ClientConfig.Current.CurrentSettime,

                        IsExitChcekout = false
                    };

                    // Attaching the member before Calcuate hands the member to the checkout
                    // calculation.
                    if (currentMember != null)
                    {
                        ch.VipMember = currentMember;
                    }

                    // Cashier settings are read for this POS number and passed into the
                    // calculation.
                    SysSettingModel.CashierSettingModel CashierSetting = SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);

                    // The "ZU" argument is passed through unchanged to Calcuate.
                    ch.Calcuate(om, CashierSetting, "ZU");

                    // From here on cost, discount and present come from the checkout model rather
                    // than from the earlier SQL sums.
                    cost = ch.Cost;
                    discount = ch.Discount;
                    present = ch.Present;
                    payDiscount = (cost - discount - present);

                    // strPromotionName and modelPPM are filled by CalcPromotionAmt through ref and
                    // then used for the promotion row.
                    String strPromotionName = "";
                    PromotionProModel modelPPM = null;
                    // Accumulates each dish's discount plus its member-price saving; the total is
                    // emitted as the negative MEMPRICE row at the end.
                    decimal discnetmemeberpay = 0;

                    // Only the first table's dishes are listed. An order with no tables raises an
                    // exception here, which the catch below turns into a failed result.
                    foreach (OrderDishModel orderdish in om.Tables[0].OrderDishes)
                    {
                        // Original amount: NumPriceOrg1 when it is set, otherwise NumPriceOrg,
                        // times the net quantity. For example, 3 ordered, 1 returned and price 12
                        // gives 24.
                        decimal pricesum = (orderdish.NumNum - orderdish.NumBack) * Convert.ToDecimal(orderdish.NumPriceOrg1 == null ? orderdish.NumPriceOrg : orderdish.NumPriceOrg1);

                        // Rows with ChSuitflag "Y" (any case) report an original amount of 0, but
                        // they still add to the member-saving total below.
                        if (!string.IsNullOrWhiteSpace(orderdish.ChSuitflag) && orderdish.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            pricesum = 0;
                        }
                        discnetmemeberpay = discnetmemeberpay + orderdish.CalcuateDiscount() + orderdish.CalcuateMemberPriceYHAmt();
                        // For IsTikTokDish rows the ticket string is WirlessNo with the
                        // "TikTokInfo:" prefix removed.
                        var dytickets = ""; if (orderdish.IsTikTokDish)
                        {
                            dytickets = orderdish.WirlessNo.Replace("TikTokInfo:", "");
                        }
                        // num_amt applies IntDiscount as the percentage charged plus the add-on.
                        // For example, 2 net items at 10 with IntDiscount 80 and add-on 3 give
                        // 2*10*0.8+3 = 19, and IsTikTokDish rows are 0. disfav is "0" for
                        // member-priced or present dishes and "1" otherwise.
                        var r = new JalviNo.Dinner.SocketMiddleware.Model.ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "Y",
                            ret_message = "OK",

                            ch_tableno = tableno,
                            int_id = orderdish.IntId,
                            num_num = (orderdish.NumNum - orderdish.NumBack),
                            num_price = orderdish.NumPrice,
                            num_price_add = orderdish.NumPriceAdd,
                            int_discount = orderdish.IntDiscount,
                            num_amt = orderdish.IsTikTokDish ? 0 : (orderdish.NumNum - orderdish.NumBack) * orderdish.NumPrice * ((decimal)orderdish.IntDiscount * 1.00M / 100) + orderdish.NumPriceAdd,
                            num_amt_org = pricesum,
                            dishmemo = "",
                            int_person = intPerson,
                            vch_billmemo = vchBillmemo,
                            ch_type = "2",
                            kd_date = opendatetime,
                            ch_dishno = orderdish.ChDishno,
                            ch_dishname = orderdish.ChDishName,
                            ch_seriesno = orderdish.Dish.ChSeriesno,
                            vch_seriesname = orderdish.Dish.ChSeriesName,
                            vch_spec = orderdish.VchSpec,
                            ch_typeno = orderdish.Dish.ChTypeno,
                            vch_typename = orderdish.Dish.ChTypeName,
                            dytickets = dytickets,
                            disfav = orderdish.IfMemberPrice || orderdish.ChPresentflag.IsTrue() ? "0" : "1"
                        };
                        // Print memos are joined with commas and the trailing comma is trimmed, so
                        // two memos produce "a,b".
                        if (orderdish.Memo != null)
                        {
                            foreach (OrderDishMemoModel odm in orderdish.Memo)
                            {
                                r.dishmemo += odm.VchPrintMemo + ",";
                            }
                            r.dishmemo = r.dishmemo.TrimEnd(',');
                        }

                        returndel.Add(r);
                    }

                    //促销金额计算
                    decimal promotionAmt = Wct3BusinessService.CalcPromotionAmt(om, ch, ref strPromotionName, ref modelPPM, discnetmemeberpay);
                    // A promotion row is added only for a positive amount. It carries the code
                    // MMCX, the amount negated, and the promotion model's Amount as price, or 0
                    // when there is none.
                    if (promotionAmt > 0)
                    {
                        returndel.Add(new JalviNo.Dinner.SocketMiddleware.Model.ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "Y",
                            ret_message = "OK",
                            ch_tableno = tableno,
                            num_num = 0,
                            num_price = modelPPM == null ? 0 : modelPPM.Amount,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = promotionAmt * -1,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = intPerson,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = opendatetime,
                            ch_dishno = "MMCX",
                            ch_dishname = strPromotionName,
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                    }
                    // The member-saving row is always appended, even when the total is 0, as a
                    // negative amount under the code MEMPRICE.
                    returndel.Add(new JalviNo.Dinner.SocketMiddleware.Model.ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "Y",
                        ret_message = "OK",
                        ch_tableno = tableno,
                        num_num = 0,
                        num_price = 0,
                        num_price_add = 0,
                        int_discount = 0,
                        num_amt = discnetmemeberpay * -1,
                        num_amt_org = 0,
                        dishmemo = "",
                        int_person = intPerson,
                        vch_billmemo = "",
                        ch_type = "1",
                        kd_date = opendatetime,
                        ch_dishno = "MEMPRICE",
                        ch_dishname = "会员优惠金额",
                        ch_seriesno = "",
                        vch_seriesname = "",
                        vch_spec = "",
                        ch_typeno = "",
                        vch_typename = ""
                    });
                    result.State = true;
                    result.Data = returndel;
                }
                catch (Exception ex)
                {
                    // Any exception, including one raised by the services, leaves State false with
                    // the exception message and no rows in Data.
                    Middleware.Logger.WriteWCT3WMLog("查询线下订单异常", ex);
                    result.State = false;
                    result.Msg = ex.Message;
                }
            }
            // The whole result, including every row, is logged after the connection has been
            // disposed.
            Middleware.Logger.WriteWCT3WMLog($"查询线下订单返回:{JsonConvert.SerializeObject(result)}");
            return result;
        }

        /// <summary>
        /// 获取WCT3配置项
        /// </summary>
        /// <returns></returns>
        public APIResult GetConfig()
        {
            // Reads the WCT3 switches into a ClientConfigModel, applying a default value to each
            // one.
            using (var vs = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                JalviNo.Dinner.SocketMiddleware.Model.ClientConfigModel m = new JalviNo.Dinner.SocketMiddleware.Model.ClientConfigModel();
                try
                {
                    // All reads run in one transaction, which is committed after the last read or
                    // aborted in the catch.
                    vs.BeginTransaction();

                    // COALESCE covers a row whose value is NULL, and ?? covers a missing row; both
                    // give the default "1".
                    string value = vs.ExecuteScalar<string>("Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'wct_paymode'\t");
                    m.ScanCodePayWay = value ?? "1";

                    value = vs.ExecuteScalar<string>("Select COALESCE(vch_value,'1') from selrofen_sys_parameter \r\n\twhere vch_parameter = 'wct_fastmode'\t\t");
                    m.ScanCodeFastFoodMode= value ?? "1";

                    value = vs.ExecuteScalar<string>("Select COALESCE(vch_value,'0') from selrofen_sys_parameter \r\n\twhere vch_parameter = 'wct_shopmode'\t");
                    m.ShopMode = value ?? "0";

                    value = vs.ExecuteScalar<string>("Select COALESCE(vch_value,'') from selrofen_sys_parameter \r\n\twhere vch_parameter = 'ZalreNo_ID'");
                    m.ZalreNoMerchantCode = value ?? "";

                    value = vs.ExecuteScalar<string>("SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\r\n\tWHERE vch_parameter = 'wct_qucantip'");
                    m.QucanTip = value ?? "";

                    value = vs.ExecuteScalar<string>("SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\r\n\tWHERE vch_parameter = 'wct_isempcheck'");
                    // Only an exact "1" switches employee check on; any other value, blank
                    // included, leaves it off.
                    m.IsEmpCheck = ((value ?? "") == "1" ? 1 : 0) != 0;

                    value = vs.ExecuteScalar<string>("SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\tWHERE vch_parameter = 'sys_MealboxSuit'");
                    // A stored "1" or a boolean true turns it on; anything else, including NULL
                    // or empty, counts as off.
                    bool mealboxSuit;
                    m.cbx_mealbox_suit = ((value ?? "").Trim() == "1" || (bool.TryParse(value, out mealboxSuit) && mealboxSuit)) ? 1 : 0; 

                    value = vs.ExecuteScalar<string>("SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\tWHERE vch_parameter = 'wct3wm_diancan_kexuan_subType' ");
                    // An empty or missing value leaves WMUnneceType at the model's own default.
                    if (!string.IsNullOrEmpty(value))
                    {
                        m.WMUnneceType = value;
                    }
                    vs.CompleteTransaction();

                }
                catch (Exception e)
                {
                    // On any failure the transaction is rolled back and the error comes back as a
                    // failed APIResult instead of being thrown.
                    vs.AbortTransaction();
                    Middleware.Logger.WriteWCT3WMLog("GetConfig", e);
                    return new APIResult() { State = false, Msg = e.Message };
                }
                // The log and the returned Data are the same fully populated model.
                Logger.WriteWCT3WMLog("WCT3WM GetConfig res:" + JsonConvert.SerializeObject(m));
                return new APIResult() { State = true, Data = m };

            }
        }


        /// <summary>
        /// 创建达达订单
        /// </summary>
        /// <param name="billNo"></param>
        private void CeateDaDaDeliverOrder(String billNo,decimal cost)
        {
            // Any exception is logged and swallowed, so the caller never sees a failure from this
            // step.
            try
            {
                // Nothing happens unless the DaDaApplictionContext initialises successfully.
                if (DaDaApplictionContext.Current.Init())
                {
                    // The IUTogoService record for the bill provides the phone, person, address
                    // and cost used in the fee query.
                    var utogo =ServiceProxy.Create<IUTogoService>().GetTogoModel(billNo);
                    if (utogo != null)
                    {
                        string msg=string.Empty;
                        string deliveryNo=string.Empty;
                        // The fee query returns its message and delivery number through out
                        // parameters.
                        DaDaApplictionContext.Current.QueryDeliverFee(utogo.VchTel, utogo.VchPerson, utogo.VchAddress, utogo.NumCost,utogo.ChBillno, out msg,out deliveryNo);

                        if(!string.IsNullOrEmpty(msg))
                        {
                            // Only a non-empty message is passed on to AddAfterQuery, together
                            // with the bill number.
                            DaDaApplictionContext.Current.AddAfterQuery(msg,utogo.ChBillno);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error(ex,true);
            }

        }

  
        /// <summary>
        /// Delegates to CommonService to get the operator used for WCT3 orders.
        /// </summary>
        private OperatorModel GetWct3Operator()
        {
            return CommonService.GetWct3Operator();
        }
    }
}
