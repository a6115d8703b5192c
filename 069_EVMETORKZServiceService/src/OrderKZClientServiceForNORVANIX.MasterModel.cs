/*
 * Turns offline dish and memo records, sent as JSON, into a POS temporary order, saves it in a
 * PostgreSQL transaction, and then reads the saved order back; it also prices an order for a
 * member and selects dishes for pricing and discounts. RequestOfflineDataV2 deserializes the three
 * payloads and takes the bill and table numbers from the first dish. GetMasterModel builds one
 * OrderTempMasterModel holding one table, and Wct3BusinessService.SaveTableDishes saves it through
 * the open helper. The transaction is committed only when that save succeeds, and ReturnOrder's
 * result is returned. OrderDishDis loads or receives an order and applies CalcMemberDiscount for a
 * member found on the server, and the three filter methods are lazy Where chains over order
 * dishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Client.Common;

using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Services;

using Newtonsoft.Json;

using JALVINO.BCP;

using EVMETOR.PGSQLServer;
using EVMETOR.Client.Common.Business;

namespace EVMETOR.KZService.Service
{
    /// <summary>
    /// 临时服务
    /// </summary>
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService, ISocketServiceBase
    {
        #region 内部方法

        /// <summary>
        /// 根据临时菜品明细数据生成POS订单model
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="tableno">桌号</param>
        /// <param name="listDish"></param>
        public OrderTempMasterModel GetMasterModel(string billno, string tableno, List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo)
        {
            var time = ClientConfig.Current.CurrentSettime.ToString("yyyy-MM-dd HH:mm:ss");  //时间字段不再使用点菜时间方式
            // The busy type is worked out once per bill and stored on the master order, not on
            // each dish.
            var bustype = new CommonService().DetermineBusyType(null);

            OrderTempMasterModel order = new OrderTempMasterModel();
            order.Billno = billno;
            order.State = "1";
            // Any sale mode other than "pos" (compared in lower case) gives business "2".
            order.Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2";
            order.OperID = Singleton<OperatorModel>.Instance.VchOperID;
            order.Bustype = bustype;
            order.Busmode = "1";
            order.Upflag = "N";
            order.OperDate = DateTime.Now;
            // Every dish in listDish goes into this single table under the tableno argument,
            // whatever table number each record carries.
            var ordertable = new OrderTempTableModel
            {
                Billno = billno,
                TableNo = tableno,
                State = "1",
                OperID = order.OperID,
                DtOperdate = DateTime.Now,
                OrderDishes = new List<OrderDishModel>(),
            };

            //遍历生成点菜明细
            var alldish = ServiceProxy.Create<IDishService>().GetAllDishes(false, false);  //系统菜品

            // Dishes are read in the order of listDish; the parent lookup below matches the
            // "N" dish with the highest id lower than the current one.
            foreach (selrofen_u_tmp_orderdish tmpdish in listDish)
            {
                // ChConsult defaults to "0". Special "P" with price 12 becomes "A", while "P" with
                // price 0 stays "0", and "Y" becomes "3". None of these values contains "1" or
                // "2", so all of them pass the "12".IndexOf test in the filter methods.
                var chConsult = "0";
                if (tmpdish.special == "P" && tmpdish.price > 0)
                {
                    chConsult = "A";
                }
                if (tmpdish.special == "Y")
                {
                    chConsult = "3";  //必点菜
                }
                // NumPriceOrg1 starts as the actual price but is set to NumPriceOrg after the
                // system dish lookup. VchChktext carries the ticket split amount as text.
                var orderdish = new OrderDishModel
                {
                    ChBillno = billno,
                    ChTableno = tableno,
                    IntId = tmpdish.id,
                    ChDishno = tmpdish.dishno,
                    VchOperID = Singleton<OperatorModel>.Instance.VchOperID,
                    VchComputer = this.vchComputer,
                    PosNo = ClientConfig.Current.PosNo,
                    IntOldid = tmpdish.id,
                    NumPriceOrg1 = tmpdish.price,  //临时菜品实际价格（某些套菜中的明细价格可能与listDish中当前明细中价格不同）
                    VchSpec = tmpdish.spec ?? "",
                    NumNum = tmpdish.num,
                    NumPrice = tmpdish.price,
                    NumPriceOrg = tmpdish.price_org,
                    NumPriceAddSuit = tmpdish.amt_change,
                    NumPriceAdd = tmpdish.amt_add,
                    ChSuitflag = tmpdish.suitflag,
                    ChSuitno = tmpdish.suitno,
                    ChPresentflag = tmpdish.presentflag,
                    ChConsult = chConsult,
                    ChDishflag = tmpdish.dishflag,
                    DtOperdate = tmpdish.operdate,
                    ChSpecialflag = tmpdish.special,
                    IntDiscount = 100,
                    ChSaveflag = "0",
                    VchChktext = tmpdish.fTicketSplitMoney.ToString(),  //记录当前票务分摊金额
                    kz_flowid = tmpdish.kz_flowid,
                    Memo = new List<OrderDishMemoModel>(),
                };

                // An empty or null special flag is stored as "N", which makes the dish eligible
                // for the discount filter. The parent lookup below still reads the raw special
                // field of the records.
                if (string.IsNullOrEmpty(orderdish.ChSpecialflag))
                {
                    orderdish.ChSpecialflag = "N";
                }

                //单菜折扣
                if (tmpdish.fTicketSplitMoneyOfPos != 0)
                {
                    // A nonzero POS split amount is booked as an allowance with flag "Y". All
                    // three filter methods drop dishes whose ChAllowanceflag is true.
                    orderdish.NumAllowance = tmpdish.fTicketSplitMoneyOfPos;
                    orderdish.ChAllowanceflag = "Y";
                    orderdish.ChAllowanceno = "线下折扣";
                }

                //获取系统菜品
                var dish = alldish.Where(d => d.ChDishno.Trim().Equals(orderdish.ChDishno.Trim())).SingleOrDefault();
                // dish is null when no system dish has the same trimmed number. SingleOrDefault
                // throws when two system dishes share it.
                if (dish == null)
                {
                    orderdish.NumMPrice = orderdish.NumPriceOrg;
                }
                else
                {
                    // A member price of 0 means none is set, so the original price is used. For
                    // example, price_org 38 with NumMPrice1 0 gives 38, and with NumMPrice1 30
                    // gives 30.
                    orderdish.NumMPrice = dish.NumMPrice1 == 0 ? orderdish.NumPriceOrg : dish.NumMPrice1;
                }
                // Dish can stay null here. GetDiscountProOrderDishes checks for null, while the
                // other two filters read Dish.ChDiscount directly.
                orderdish.Dish = dish;
                orderdish.NumPriceOrg1 = orderdish.NumPriceOrg;
                //2019-1-3 如果套餐下点菜，则对套内明细设置父级菜品
                if (orderdish.ChSpecialflag != "N")
                {
                    // The nearest "N" dish with a lower id is taken as parent.
                    var tpmMasterDish = listDish.Where(x => x.id < tmpdish.id && x.special == "N").OrderByDescending(x => x.id).FirstOrDefault();  //根据当前菜品FLOWID查找父级菜品（分割前的套餐）
                    // For ids 1(N), 2(Y), 3(N), 4(P), dish 2 gets parent 1 and dish 4 gets parent
                    // 3. A set dish with no lower "N" record keeps ParentFlowid unset.
                    if (tpmMasterDish != null)
                    {
                        orderdish.ParentFlowid = tpmMasterDish.id;
                    }
                }

                //菜品做法
                var listordermemo = listMemo.FindAll(x => x.id == orderdish.IntId && x.tableno == orderdish.ChTableno);
                // Memos match on both dish id and table number. FindAll returns an empty list when
                // nothing matches, so the Count test decides whether any memo is added.
                if (listordermemo != null && listordermemo.Count > 0)
                {
                    foreach (selrofen_u_orderdish_memo item in listordermemo)
                    {
                        // A negative dish quantity, which marks a returned dish, forces the memo
                        // quantity negative: memo num 2 on dish num -1 becomes -2.
                        orderdish.Memo.Add(new OrderDishMemoModel
                        {
                            ChBillno = billno,
                            ChTableno = tableno,
                            ChHand = "N",
                            ChMaterialflag = "N",
                            ChNo = item.no,
                            NumNum = orderdish.NumNum < 0 ? -1 * Math.Abs(item.num) : item.num,
                            ChUpflag = "N",
                            IntId = item.id,          //id 是临时菜品的orderdish.ID
                            IntPmId = item.int_pm_id, //int_pm_id 是pos.POS_PayMode.intPmId
                            IsMemo = true,
                            ChQtyflag = item.qtyflag ?? "N",
                            NumPriceAdd = item.price,
                            VchPrintMemo = item.print_memo,
                            MemoTypeNo = item.type
                        });
                    }
                }

                // The table memo is cleared and rebuilt on every pass. Its source does not depend
                // on the dish, so each pass gives the same text, and an empty listDish leaves Memo
                // unset.
                ordertable.Memo = string.Empty;

                //也同样要获取type = 3 的备注数据

                var list3ordermemo = listMemo.FindAll(x => x.id == 0 && x.type == "3");
                // Type "3" memos with id 0 are whole-table remarks, not tied to any dish.
                if (list3ordermemo != null && list3ordermemo.Count > 0)
                {
                    list3ordermemo.ForEach(x => ordertable.Memo += x.print_memo + ",");
                    // Remarks "A" and "B" build "A,B," and trim to "A,B". Trim also removes
                    // leading commas, so an empty first remark gives "B".
                    ordertable.Memo = ordertable.Memo.Trim(',');
                }

                ordertable.OrderDishes.Add(orderdish);
                // Costs are recalculated after each dish is added, so the final call covers all
                // dishes.
                ordertable.CalcuateCostAmount();
            }

            order.Tables.Add(ordertable);
            return order;
        }

        #endregion

        #region 接口方法


        /// <summary>
        /// 新版离线数据上传
        /// </summary>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemosJson"></param>
        /// <param name="memberJson"></param>
        /// <returns></returns>
        public APIResult RequestOfflineDataV2(string midDishDetailJson, string midMemosJson, string memberJson)
        {
            // The raw payloads are logged before parsing, so a malformed request can still be
            // inspected.
            Logger.KZLog($"RequestOfflineDataV2临时数据保存 midDishDetailJson：{midDishDetailJson}\r\n midMemosJson:{midMemosJson}\r\n memberJson:{memberJson}");
            // The helper is disposed at the end of the using block. The transaction begins before
            // deserialization, so a parse failure lands in the catch block and is aborted.
            using (PGSqlHelper pgsqlhelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    pgsqlhelper.BeginTransaction();
                    //反序列化离线数据用于保存
                    List<selrofen_u_tmp_orderdish> listdish = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);

                    List<selrofen_u_orderdish_memo> listmemo = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                    MemberInfo entity = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                    // A "null" member payload becomes an empty MemberInfo, so ReturnOrder always
                    // receives an object.
                    if (entity == null){entity = new MemberInfo();}
                    // An empty dish list makes First throw. The catch block turns that into State
                    // false carrying the exception message.
                    var billno = listdish.First().billno;
                    var tableno = listdish.First().tableno;
                    OrderTempMasterModel order = GetMasterModel(billno, tableno, listdish, listmemo);
                    APIResult result = new APIResult();
                    string msg = string.Empty;

                    // The save runs on the same helper, so all of its writes fall inside this
                    // transaction. Any error text comes back through msg.
                    bool bresult = Wct3BusinessService.SaveTableDishes(pgsqlhelper, order, ref msg);
                    result.State = bresult;
                    result.Msg = msg;
                    Logger.KZLog($"SaveTableDishes保存点菜记录 {JsonConvert.SerializeObject(result)}");

                    if (bresult)
                    {
                        //事务提交
                        pgsqlhelper.CompleteTransaction();
                        // ReturnOrder runs after the commit, so it reads the saved rows, and its
                        // result replaces the save result. The "0" argument is passed through
                        // unchanged.
                        APIResult result2 = this.ReturnOrder(billno, "0", tableno, entity);  //查询
                        Logger.KZLog($"ReturnOrder查询点菜记录 {JsonConvert.SerializeObject(result2)}");
                        return result2;
                    }
                    else
                    {
                        // On a failed save the transaction is rolled back, and the caller gets
                        // State false with the save message.
                        pgsqlhelper.AbortTransaction();
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    // Any exception, including one from deserialization, GetMasterModel or the
                    // save, is rolled back, logged and reported as State false.
                    pgsqlhelper.AbortTransaction();
                    Logger.KZLog("RequestOfflineDataV2保存线下菜品数据异常", ex);
                    return new APIResult { State = false, Msg = ex.Message };
                }
            }
        }


        /// <summary>
        /// 根据 orderMasterModel 得到 订单菜品明细
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="memberJson"></param>
        /// <returns></returns>
        public APIResult OrderDishDis(string billno, string tableno, string memberJson, OrderTempMasterModel order = null)
        {
            // Callers that already hold the order pass it in to skip the reload. Otherwise the
            // order is looked up by table and bill number, and a missing order throws.
            if (order == null)
            {
                order = ServiceProxy.Create<IOrderTempService>().GetOrderTempMasterByBillNo(new DiningTableModel { Tableno = tableno, Billno = billno, Opertime = DateTime.Now });
                if (order == null) throw new Exception("未找到相应的订单点菜信息！");
            }
            APIResult result = new APIResult();

            result.State = false;
            string calcResult = string.Empty;
            var memberStr = memberJson;
            MemberInfo member = JsonConvert.DeserializeObject<MemberInfo>(memberStr);
            // A "null" member payload means no member, which counts as success with no discount
            // applied.
            if (member == null)
            {
                result.State = true;
                return result;
            }

            var memberModel = (VipMemberModel)null;
            // Only the first matching member in the owner branch is used. If none is found,
            // calculated stays true and the result is State true with an empty message.
            var members = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).GetMultMember(member.memberNo.ToString(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
            if (members != null && members.Count > 0)
            {
                memberModel = members[0];
            }
            var calculated = true;

            if (memberModel != null)
            {
                calculated = CalcMemberDiscount(memberModel, order, ref calcResult);
                // The member number is written onto every dish of every table whether or not the
                // discount calculation succeeded.
                order.Tables.ToList().ForEach(t => t.OrderDishes.ToList().ForEach(d => d.VchMemberno = memberModel.Memberno));//填新的会员卡号
            }
            // A failed calculation returns State false with the calculator's message.
            if (!calculated)
            {
                result.Msg = calcResult;
                return result;
            }
            result.State = calculated;
            result.Msg = calcResult;
            return result;
        }

        /// <summary>
        /// 获取按单收费的菜品(目前只支持会员菜价菜)
        /// </summary>
        public IEnumerable<OrderDishModel> GetNormalOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            // The predicates apply lazily, in order, each time the result is enumerated. A dish
            // passes when its system dish allows discount and it is not a present. ChConsult must
            // contain neither "1" nor "2", and an empty ChConsult also fails because IndexOf("")
            // is 0. It must not be favourable, must have special "N" or "Y" in any case, and must
            // be neither an allowance nor a suit dish.
            return orderDishes.Where(orderDish => orderDish.Dish.ChDiscount.IsTrue())
                              .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                              .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)  //menuflag = 2表示菜单菜
                              .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                              .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                              .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                              .Where(orderDish => !orderDish.ChSuitflag.IsTrue());
        }

        /// <summary>
        /// 获取新的按单收费的菜品(目前只支持会员菜价菜)
        /// </summary>
        public IEnumerable<OrderDishModel> GetNewNormalOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            // Matches GetNormalOrderDishes except for the last predicate. Here a suit dish is kept
            // when its system dish has DiscountStatus set.
            return orderDishes.Where(orderDish => orderDish.Dish.ChDiscount.IsTrue())
                              .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                              .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)  //menuflag = 2表示菜单菜
                              .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                              .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                              .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                              .Where(orderDish => !orderDish.ChSuitflag.IsTrue() || orderDish.Dish.DiscountStatus);//单套餐不打折
        }
        /// <summary>
        /// 获取需要打折的菜品,排除无需打折的套餐(排除赠送,时价,菜单菜,套餐菜品,时价 )
        /// 2019-1-8 修改套餐内明细判断
        /// </summary>
        public IEnumerable<OrderDishModel> GetDiscountProOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            // Only "N" dishes with no parent, or a parent id of 1 or less, are kept; a parent of 3
            // is excluded. Current-price dishes are also excluded. The last predicate drops any
            // dish that is the parent of a non-suit dish in the same input. For example, set dish
            // 3 with child 4 (ParentFlowid 3) is dropped, and child 4 is already out because its
            // special flag is not "N". That count scans the whole input once for every candidate
            // dish.
            return orderDishes
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())  //排除赠菜
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)  //menuflag = 2表示菜单菜
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())  //排除特价菜
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))  //此处要参与打折菜品也不能是套餐菜品
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => !orderDish.ParentFlowid.HasValue || orderDish.ParentFlowid <= 1)  //过滤套餐明细菜，此处套餐中的明细菜的父级是套餐的FlowID,2019-1-8修改，过滤套餐下的明细（非其他套内折扣）
                .Where(orderDish => orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue())//排除时价菜
                .Where(orderDish => orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0);//防止重复准换(仅套餐上打折的才转换)
        }

        #endregion

    }
}
