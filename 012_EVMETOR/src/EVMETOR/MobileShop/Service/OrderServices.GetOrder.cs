/*
 * Builds the checkout view of a table's order for the mobile shop. GetOrder parses the member JSON
 * and drops a cached discount entry held by a different member. It may first create the bill in
 * order-then-pay mode, and when discounts apply it loads the temporary order, blocks unweighed
 * scale dishes and computes per-dish discounts. It then refuses checkout if any dish is hung,
 * fetches the bill rows through ReturnOrder and wraps them in a ReturnPayOrder, adding a payment
 * number when discounting. GetOrderIntId gives the next dish sequence for a bill, GetPayNo issues
 * a payment number, and EscapeSqlText doubles single quotes for the inline SQL built here.
 */
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using EVMETOR.Core.Data;
using EVMETOR.Core;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System.Data;
using System.Data.Common;
using Newtonsoft.Json;
using System.Linq;
using EVMETOR.Middleware.Models;
using EVMETOR.Client.Common.Business;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 订单服务
    /// </summary>
    public partial class OrderServices : IOrderServices
    {
        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="uuid">设备uuid</param>
        /// <param name="billno">账单号</param>
        /// <param name="tableno">餐台号</param>
        /// <param name="kind">账单类型</param>
        /// <param name="memberJson">会员信息</param>
        /// <param name="isDiscount">是否享受优惠</param>
        /// <returns></returns>
        public APIResult GetOrder(string uuid,string billno, string tableno, string kind,string memberJson,bool isDiscount =false)
        {
            // The same result object is reassigned by each step, and every early return hands back
            // the failing step's State and Msg.
            APIResult result = new APIResult();
            try
            {
                string sql = "";

                //start 获取会员信息，检查优惠缓存

                MemberInfo memberInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<MemberInfo>(memberJson);

                // A JSON "null" text yields null, and a blank MemberInfo keeps the later memberNo
                // check and ReturnOrder call working without a member; a null memberJson makes
                // DeserializeObject throw, which the catch block turns into a failed result.
                if (memberInfo ==null)
                {
                    memberInfo = new MemberInfo();
                }

                // Only requests that carry no bill number run the time-based clearing on the
                // shared application context.
                if (string.IsNullOrWhiteSpace(billno))
                {
                    MobileShopApplictionContext.Current.ClearDiscountCacheInfoByTime();
                }

                // The cache is touched only when both a bill number and a member number are
                // present, so anonymous requests leave cached discounts in place.
                if (!string.IsNullOrWhiteSpace(billno)&& !string.IsNullOrWhiteSpace(memberInfo.memberNo))
                {
                    if (MobileShopApplictionContext.Current.DisCacheList!=null&& MobileShopApplictionContext.Current.DisCacheList.Count > 0)
                    {
                        // Only the first cached entry for the bill is examined: an entry for bill
                        // B001 held by member M1 is removed when M2 asks for B001, and kept when
                        // M1 asks again; an entry with no member is always removed.
                        Model.DiscountCacheModel DiscountCache = MobileShopApplictionContext.Current.DisCacheList.Where(d => d.BillNo == billno).FirstOrDefault();
                        if (DiscountCache != null)
                        {
                            if (string.IsNullOrWhiteSpace(DiscountCache.MemberNo) || DiscountCache.MemberNo != memberInfo.memberNo)
                            {
                                MobileShopApplictionContext.Current.DisCacheList.Remove(DiscountCache);
                            }
                        }
                    }
                }

                //end

                if (isDiscount)
                {
                    //检查餐台是否优惠
                    result = CheckTableState(tableno,kind);
                    // A failed table check returns before any bill is created.
                    if (!result.State)
                    {
                        return result;
                    }
                }

                //当为点了先下单再结账模式时，需创建账单并插入账单明细

                if (MobileShopContext.Current.CurrentShopMode(uuid) == "1"&& MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode != BunessMode.FastFood)
                {
                    //使用用餐模式进行点餐，需在获取订单之前创建账单表、账单明细表信息
                    result = GetBillNo(tableno, kind);
                    if (!result.State)
                    {
                        return result;
                    }
                    // In shop mode "1" outside fast food, GetBillNo's Data replaces the incoming
                    // bill number, so every later lookup uses that bill; a null Data leaves an
                    // empty string.
                    billno = result.Data == null ? "" : result.Data.ToString();
                  
                }

                if (isDiscount)
                {
                    IOrderTempService tempOrderService = ServiceProxy.Create<IOrderTempService>();

                    // The temporary order is found by table and by the bill number, which may have
                    // just been replaced.
                    OrderTempMasterModel tempOrder = tempOrderService.GetOrderTempMasterByBillNo(new DiningTableModel()
                    {
                        Tableno = tableno
                        ,
                        Billno = billno
                        ,
                        Opertime = DateTime.Now
                    });

                    if (tempOrder == null)
                    {
                        result.State = false;
                        result.Msg = "未找到相应的订单点菜信息！";
                        return result;
                    }

                    //称重菜检测

                    if (MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.Retail ||
                       MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.Restful)
                    {
                        ScaleSetting scaleSetting = ClientConfig.Current.GetLocalSetting("ScaleSetting") as ScaleSetting;
                        // The weighing check runs only in Retail or Restful mode, when the local
                        // scale setting asks for weighing after ordering and the order has tables.
                        if (scaleSetting.IsAfterWeighing.IsTrue()&& tempOrder !=null && tempOrder.Tables !=null && tempOrder.Tables.Count > 0)
                        {
                            List<OrderDishModel> allDishes = new List<OrderDishModel>();
                            tempOrder.Tables.ToList().ForEach(t => {
                                if (t.OrderDishes != null&& t.OrderDishes.Count > 0)
                                {
                                    allDishes.AddRange(t.OrderDishes);
                                }
                            });


                            if (allDishes!=null&& allDishes.Count > 0)
                            {
                                // A dish blocks checkout when its Dish is marked ElectStatus and
                                // its WeighingFlag is "N" in any letter case.
                                IEnumerable<OrderDishModel> electDishes = allDishes.Where(d=>d.Dish.ElectStatus&& d.WeighingFlag.Equals("N", StringComparison.CurrentCultureIgnoreCase));

                                if (electDishes !=null && electDishes.Count() > 0)
                                {
                                    string msg = $"餐桌[{tableno}]获取点菜信息中存在未称重的称重菜品，请先称重！";

                                    Logger.WriteMobileShopLog(msg);

                                    result.State = false;
                                    result.Msg = msg;
                                    return result;
                                }

                            }

                        }

                    }

                    //获取为每道菜计算优惠后的菜品信息

                    result = OrderDishDis(billno, tableno, memberJson,tempOrder);
                    // OrderDishDis gets the raw memberJson, not the parsed MemberInfo, together
                    // with the loaded temporary order.
                    if (!result.State)
                    {
                        return result;
                    }
                }


                //检查是否已经还有未啓動（挂起）的菜品，如果有不让结账
                sql = $@"SELECT count(1) FROM selrofen_u_tmp_orderdish where ch_billno = '{EscapeSqlText(billno)}' and ch_tableno = '{EscapeSqlText(tableno)}' and ch_hungflag = 'Y'";

                // Rows flagged ch_hungflag 'Y' for this bill and table are counted, and any count
                // above zero stops checkout.
                int hangCount = _dbHelper.ExecuteQueryAsSingle(sql,CommandType.Text).TryInt();
                if (hangCount > 0)
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = "该餐桌下还存在挂起的菜品，不能结帐！"
                    };
                }

                

                // ReturnOrder's Data is read as the bill's detail rows and its Code as the total
                // cost text.
                result = ReturnOrder(billno, "1", tableno, memberInfo, "", isDiscount);

                // Serializing Data and deserializing it again converts whatever object ReturnOrder
                // returned into a typed list of detail rows.
                List<ReturnOrderDetailInfo> order = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ReturnOrderDetailInfo>>(Newtonsoft.Json.JsonConvert.SerializeObject(result.Data));
                if (order == null || order.Count == 0)
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = "没有找到订单数据！"
                    };
                }

                // One row with issuccess "N" fails the whole request with that first row's
                // ret_message.
                if (order.Count(p => p.issuccess == "N") > 0)
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = order.FirstOrDefault(p => p.issuccess == "N").ret_message
                    };
                }

                // A list holding a single row whose ch_dishno is "MLJE" is treated as having no
                // bill left to settle.
                if (order.Count() == 1 && order.Any(p => p.ch_dishno == "MLJE"))
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = "未找到需要结账的账单，请确认是否已经结账"
                    };
                }

                #region 合并订单到账单项

                // Header fields come from the first row, which exists because empty lists were
                // rejected above.
                var orderbill = order.FirstOrDefault();

                ReturnPayOrder reo = new ReturnPayOrder();
                reo.tableno = tableno;
                reo.shopid = "";
                reo.branchno = ClientConfig.Current.BranchNo;
                reo.Details = order;
                reo.billno = orderbill.ch_billno;
                // An unparsable kd_date makes Convert.ToDateTime throw, which ends in the catch
                // block.
                reo.operdate = Convert.ToDateTime(orderbill.kd_date);
                reo.memo = orderbill.dishmemo;
                reo.personnum = orderbill.int_person;
                // An empty Code leaves total_cost at its default, and non-numeric text makes
                // Convert.ToDecimal throw.
                if (!string.IsNullOrEmpty(result.Code))
                {
                    reo.total_cost = Convert.ToDecimal(result.Code);
                }
                if (isDiscount)
                {
                    // The "1" passed here is only written to the log inside GetPayNo.
                    var payorderid = GetPayNo("1");
                    if (payorderid == null)
                    {
                        return new APIResult()
                        {
                            State = false,
                            Msg = "获取线下支付号失败"
                        };
                    }
                    // The as cast leaves payno null if Data is not a string.
                    reo.payno = payorderid.Data as string;

                    //赋值应收
                    reo.Details.ForEach(de => {
                        // Rows lacking a receivable copy num_amt as text; a row with num_amt 30
                        // and no ticket_amt ends with ticket_amt "30".
                        if (de.ticket_amt ==null)
                        {
                            de.ticket_amt = de.num_amt.ToString();
                        }
                    });

                }

                // Only Data is replaced, so State, Msg and Code from ReturnOrder go back to the
                // caller unchanged.
                result.Data = reo;
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                // The full exception is logged twice in two forms, while the caller receives only
                // its message.
                Logger.WriteMobileShopLog("GetOrder异常:" + ex.ToString());
                Logger.WriteMobileShopLog("获取订单数据GetOrder", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// As written, this returns State true unless logging or reading the configured business
        /// mode throws.
        /// </summary>
        public APIResult CheckTableState(string tableno,string kind)
        {
            //检查餐桌是否拥有打折、四舍五入权限
            APIResult result = new APIResult()
            {
                State = true
            };
            try
            {
                Logger.WriteMobileShopLog($"CheckTableState : tableno:{tableno}  kind :{kind}");

                BunessMode bunessMode = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode;

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog($"CheckTableState返回异常 : {ex.ToString()}");
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 获取订单菜品序号
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="tableno">餐台号</param>
        /// <returns></returns>
        public APIResult GetOrderIntId(string billno,string tableno)
        {
            // Bill numbers starting with "T" are looked up under the "B" prefix, so "T0012"
            // becomes "B0012".
            if (billno.StartsWith("T"))
            {
                billno = "B" + billno.Substring(1);
            }

            string sql = $@"SELECT max(int_id) FROM v_u_orderdish
	         WHERE ch_billno =  '{EscapeSqlText(billno)}' AND ch_tableno = '{EscapeSqlText(tableno)}'";

            // When the query yields null, intid stays 0 and the first dish gets 1; a current
            // maximum of 5 gives 6.
            object intIdObj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            int intid = 0;
            if (intIdObj != null)
            {
                intid = intIdObj.TryInt();
            }

            intid += 1;

            EVMETOR.Middleware.Logger.WriteMobileShopLog($"GetOrderIntId '{billno}','{tableno}' 结果:{intid}");

            return new APIResult()
            {
                State = true,
                Data = intid
            };
        }


        public APIResult GetPayNo(string kind)
        {
            string entity = "";
            CommonService commonService = new CommonService();

            // The payment number is built by GenerateNewNum from its kind's letter, a yyMMdd date part and a 4-wide
            // sequence; kind is only logged.
            entity = commonService.GenerateNewNum(SheetType.OrderPayNo, "yyMMdd", string.Empty, 4);

            EVMETOR.Middleware.Logger.WriteMobileShopLog($"pr_wct_get_payno '{kind}','{entity}','1' 结果：{entity}:message:{""}");
            return new APIResult()
            {
                State = true,
                Data = entity
            };
        }

        /// <summary>
        /// Each single quote is doubled, so a'b becomes a''b inside the quoted SQL literal; a null
        /// passes through and interpolates as an empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
