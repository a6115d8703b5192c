/*
 * Converts orders between their temporary and final models, computes the promotion for a checkout,
 * and writes a table's unsaved dishes and memos back to the temporary PostgreSQL tables.
 * CalcPromotionAmt looks up the current promotion once, caches it on the checkout, and then works
 * in one of two modes. In mode "1" it stamps discount-project rates onto eligible dishes and
 * returns zero. In mode "2" it returns a reduction amount taken from the promotion's threshold
 * tiers. The conversion helpers renumber duplicate dish ids in each table, and SaveTableDishes
 * deletes and then reinserts the rows for the first table of a temporary order.
 */
using AutoMapper;
using Newtonsoft.Json.Linq;
using Npgsql;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Logger = EVMETOR.Middleware.Logger;

namespace EVMETOR.Client.Common.Business
{
    public partial class Wct3BusinessService
    {

        /// <summary>
        /// Shared by every instance because it is static; each constructor call replaces it, so the
        /// most recently built instance decides which local database helper all instances use.
        /// </summary>
        static IDatabaseHelper _localDbHelper;
        
        /// <summary>
        /// Picks the local store from ClientConfig. When ClientType is "0" it opens the SQLite item
        /// file with the configured password; any other value uses the PostgreSQL connection string
        /// from GlobalConfig.
        /// </summary>
        public Wct3BusinessService()
        {
            if(ClientConfig.Current.ClientType == "0")
                _localDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            else
                _localDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
        
        }
         #region 计算促销活动额

        /// <summary>
        /// Returns the promotion reduction for the order and fills proName with the promotion's
        /// name. CurrentDetail is set to the tier that was applied, but only in mode "2". Both ref
        /// values are reset on entry, so a caller never keeps stale values from an earlier call.
        /// memberYHAmt is not read here.
        /// </summary>
        public static decimal CalcPromotionAmt(OrderMasterModel order, CheckoutMasterModel checkout, ref string proName, ref PromotionProModel CurrentDetail, decimal memberYHAmt = 0)
        {
            ISysParameterService sysSvc = ServiceProxy.Create<ISysParameterService>();
            IPromotionService svc = ServiceProxy.Create<IPromotionService>();
            IDiscountProjectService discountsvc = ServiceProxy.Create<IDiscountProjectService>();
            string fullPromotion = sysSvc.GetSysParmsValue("full_promotion"); //1为满减参与折扣，2为折扣之前生效，默认为2
            proName = string.Empty;
            CurrentDetail = null;
            // A missing or empty parameter falls back to mode "2". A value other than "1" or "2"
            // reaches neither branch below, so the method returns zero.
            if (string.IsNullOrEmpty(fullPromotion))
            {
                fullPromotion = "2";
            }
            // The promotion is fetched only when the checkout has none and is then kept on the
            // checkout. Later calls reuse it even if the parameter or the member changes; clear
            // checkout.Promotion to force a new lookup by branch, mode and VIP member.
            if (checkout.Promotion == null)
            {
                checkout.Promotion = svc.GetCurrentPromotions(ClientConfig.Current.OwnerBranch.ChBranchno,
                                                              fullPromotion, checkout.VipMember);
            }
            // With no current promotion, the method returns zero and proName stays empty.
            if (checkout.Promotion != null)
            {
                proName = checkout.Promotion.Salename;
                // Amount is the base that every tier threshold below is compared with.
                decimal Amount = order.CalcuatePromotionSum(checkout);

                //计算满减/折扣规格
                decimal reduction = 0;

                // In this mode reduction is never assigned, so the method always returns zero; its
                // effect is the discount written onto the order's dishes.
                if (fullPromotion.Equals("1"))
                {
                    //1为满减参与折扣
                    if (checkout.Promotion.Details != null)
                    {
                        if (checkout.Promotion.Details.Count > 0)
                        {
                            
                            //满减规则
                            PromotionProModel subitem = null;
                            // Tiers are ordered by Id, not by Amount, and the first one whose
                            // Amount is met wins. For example, with Ids 1, 2 and 3 at 300, 600 and
                            // 1000 and an Amount of 700, Id 3 fails and Id 2 is chosen. The tier
                            // Ids must therefore rise with their thresholds for the largest met
                            // tier to be picked.
                            var items = checkout.Promotion.Details.OrderByDescending(a => a.Id);
                            for (int i = 0; i < items.Count(); i++)
                            {
                                var item = items.ElementAt(i);
                                if (item.Amount <= Amount)
                                {
                                    subitem = item;
                                    break;
                                }
                            }
                            if (subitem != null)
                            {
                                if (!string.IsNullOrEmpty(subitem.Projectno))
                                {
                                    // A tier without a project number changes nothing. A project
                                    // number that resolves to no discount project ends the method
                                    // with zero before any dish is touched.
                                    DiscountProjectModel dsitem = discountsvc.GetDiscountProjectByNo(subitem.Projectno);
                                    if (dsitem == null)
                                        return 0M;
                                    bool ckfav = checkout.Promotion.Fav == "Y";//优惠卷是否参加优惠方案活动
                                    // Dish type numbers listed here are skipped below. Values are
                                    // trimmed on both sides of the comparison, so padding in
                                    // stored codes does not matter.
                                    List<string> typeExclude = new List<string>();
                                    if (checkout.Promotion.ExcludeTypes != null)
                                    {
                                        if (checkout.Promotion.ExcludeTypes.Count > 0)
                                        {
                                            foreach (var item in checkout.Promotion.ExcludeTypes)
                                                typeExclude.Add(item.Typeno.Trim());
                                        }
                                    }
                                    foreach (var table in order.Tables)
                                    {
                                        // Keeps only dishes that are not presented, not favourable
                                        // and not allowance-flagged, have ChSpecialflag "N", are
                                        // top-level (ParentFlowid null or at most 1) and are not
                                        // flagged ChCurflag. ChConsult is tested as a substring of
                                        // "12", so "1", "2" and "12" are all dropped. A dish is
                                        // also dropped when any non-suit dish in the same table
                                        // names its IntId as ParentFlowid.
                                        var dishes1 = from orderDish in table.OrderDishes
                                                      where orderDish.ChPresentflag.IsTrue() == false
                                                      where "12".IndexOf(orderDish.ChConsult) < 0
                                                      where orderDish.ChFaviurable.IsTrue() == false
                                                      where "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase)
                                                      where orderDish.ChAllowanceflag.IsTrue() == false
                                                      where orderDish.ParentFlowid == null || orderDish.ParentFlowid <= 1
                                                      where orderDish.Dish == null || orderDish.Dish.ChCurflag.IsTrue() == false
                                                      where table.OrderDishes.Count(d => d.ChSuitflag.IsTrue() == false && d.ParentFlowid == orderDish.IntId) == 0
                                                      select orderDish;
                                        foreach (var d in dishes1)
                                        {
                                            // Member-priced, suit and presented dishes are skipped
                                            // even if they passed the query.
                                            if (d.IfMemberPrice || d.IfSuit)
                                            {
                                                continue;
                                            }

                                            if (d.IfPresent)
                                            {
                                                continue;
                                            }
                                            // A dish without a linked dish record has no type to
                                            // match, so it is skipped.
                                            if (d.Dish == null)
                                            {
                                                continue;
                                            }
                                            if (typeExclude.Count > 0)
                                            {
                                                if (typeExclude.Contains(d.Dish.ChTypeno.Trim()))
                                                    continue;
                                            }
                                            // Ordering by Discount descending before the type
                                            // filter means that, when several project details
                                            // share the dish's type, the one with the largest
                                            // Discount value is used.
                                            var dsItem = dsitem.Details
                                                   .OrderByDescending(detail => detail.Discount)
                                                   .Where(detail => detail.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();
                                            if (dsItem != null)
                                            {
                                                // DiscountType is set as soon as any dish type
                                                // matches. It is set even when the Dishflag branch
                                                // below leaves the dish unchanged because the dish
                                                // does not allow discounts.
                                                checkout.DiscountType = "B";
                                                // With Dishflag set, only dishes whose dish record
                                                // has ChDiscount true are changed, and ProjectName
                                                // gets the discount value appended. Without it,
                                                // every matching dish is changed and the project
                                                // name also goes into vch_reason.
                                                if (dsitem.Dishflag.IsTrue())
                                                {
                                                    if (d.Dish.ChDiscount.IsTrue())
                                                    {
                                                        // Suit dishes keep their current price; other dishes
                                                        // have NumPrice reset from NumPriceOrg1, so the
                                                        // discount applies to that price rather than to an
                                                        // already discounted one.
                                                        if (!d.ChSuitflag.IsTrue())
                                                            d.NumPrice = d.NumPriceOrg1.TryDec();
                                                        d.IntDiscount = dsItem.Discount;
                                                        d.ChSpecialflagM = "N";
                                                        d.disfav = "0";
                                                        d.vch_reason = string.Empty;
                                                        d.vch_impower = Singleton<OperatorModel>.Instance.VchOperID;
                                                        d.ProjectName = dsitem.ProjectName + dsItem.Discount;
                                                        //加入打折日志

                                                        if (d.Logs == null)
                                                        {
                                                            d.Logs = new List<OrderDishLogModel>();
                                                        }
                                                        // Clearing first means the dish ends up with exactly
                                                        // one log entry, this discount, and any earlier
                                                        // entries on the model are dropped.
                                                        d.Logs.Clear();
                                                        d.Logs.Add(new OrderDishLogModel()
                                                        {
                                                            OrderDishId = d.UUID,
                                                            Operdate = DateTime.Now,
                                                            OperID = Singleton<OperatorModel>.Instance.VchOperID,
                                                            Upflag = "N",
                                                            Memo = "折扣方案:" + dsitem.ProjectName,
                                                            Impower = Singleton<OperatorModel>.Instance.VchOperID,
                                                            Reason = string.Empty,
                                                            Type = Convert.ToInt32(OrderDishLogType.折扣).ToString()
                                                        });
                                                    }
                                                }
                                                else
                                                {
                                                    // Same price reset and single-log rule as the
                                                    // Dishflag branch, applied to every dish whose type
                                                    // matched.
                                                    if (!d.ChSuitflag.IsTrue())
                                                        d.NumPrice = d.NumPriceOrg1.TryDec();
                                                    d.IntDiscount = dsItem.Discount;

                                                    d.ChSpecialflagM = "N";
                                                    d.disfav = "0";
                                                    d.vch_reason = dsitem.ProjectName;
                                                    d.vch_impower = Singleton<OperatorModel>.Instance.VchOperID;
                                                    d.ProjectName = dsitem.ProjectName;
                                                    //加入打折日志

                                                    if (d.Logs == null)
                                                    {
                                                        d.Logs = new List<OrderDishLogModel>();
                                                    }
                                                    d.Logs.Clear();
                                                    d.Logs.Add(new OrderDishLogModel()
                                                    {
                                                        OrderDishId = d.UUID,
                                                        Operdate = DateTime.Now,
                                                        OperID = Singleton<OperatorModel>.Instance.VchOperID,
                                                        Upflag = "N",
                                                        Memo = "折扣方案:" + dsitem.ProjectName,
                                                        Impower = Singleton<OperatorModel>.Instance.VchOperID,
                                                        Reason = string.Empty,
                                                        Type = Convert.ToInt32(OrderDishLogType.折扣).ToString()
                                                    });
                                                }


                                            }
                                        }
                                    }

                                }
                            }

                        }
                    }
                }
                else if (fullPromotion.Equals("2"))
                {
                    //2为折扣之前计算

                    if (checkout.Promotion.More == "Y")
                    {//当本字段为Y时可多次使用，系统用实收金额除以规则金额=可获得的促销额（本例一次满600送60元，两次满1200送120元，三次满1800送180元）
                        // Only the first detail is used in this repeatable case. Details is read
                        // without a null check, unlike in mode "1".
                        var dsitem = checkout.Promotion.Details.FirstOrDefault();
                        if (dsitem != null)
                        {
                            // Example: an Amount of 1250 with a tier of 600 and Minus 60 gives
                            // Floor(1250 / 600) = 2 and a reduction of 120. A tier Amount of zero
                            // makes the decimal division throw DivideByZeroException.
                            decimal i = Math.Floor(Amount / dsitem.Amount);
                            if (i > 0)
                            {
                                reduction = dsitem.Minus * i;
                                CurrentDetail = dsitem;
                            }
                        }
                    }
                    else
                    {
                        // A single use follows the same highest-Id-first rule as mode "1": the
                        // first tier whose threshold is met supplies Minus and becomes
                        // CurrentDetail. If none is met, the reduction stays zero.
                        var dsitems = checkout.Promotion.Details.OrderByDescending(a => a.Id);
                        for (int i = 0; i < dsitems.Count(); i++)
                        {
                            var dsitem = dsitems.ElementAt(i);
                            if (dsitem.Amount <= Amount)
                            {
                                reduction = dsitem.Minus;
                                CurrentDetail = dsitem;
                                break;
                            }
                        }
                    }
                }

                // In mode "1" this is always zero. In mode "2" it is the Minus of the applied
                // tier, or zero when no tier applied.
                return reduction;
            }

            return 0;

        }
        #endregion

        /// <summary>
        /// 把 OrderTempMasterModel 转成 OrderMasterModel
        /// </summary>
        /// <param name="ordertmp"></param>
        /// <returns></returns>
        public static OrderMasterModel OrderTmpTOMaster(OrderTempMasterModel ordertmp)
        {
            // Copies the bill-level fields one by one; a field added to both models must also be
            // added here and in OrderTOTmpMaster.
            OrderMasterModel order = new OrderMasterModel();
            order.Billno = ordertmp.Billno;
            order.Business = ordertmp.Business;
            order.Busmode = ordertmp.Busmode;
            order.Bustype = ordertmp.Bustype;
            order.MainTableno = ordertmp.MainTableno;
            order.OperID = ordertmp.OperID;
            order.OperDate = ordertmp.OperDate;
            order.State = ordertmp.State;
            order.Workno = ordertmp.Workno;
            order.FlowNo = ordertmp.FlowNo;
            foreach (var item in ordertmp.Tables)
            {
                ArrayList oldFlowids = new ArrayList();
                int flowid = 1;
                // The renumbering starts above the table's largest IntId, so new ids cannot
                // collide with any id already in that table. Ids can still repeat across tables.
                int Maxflowid = item.OrderDishes.Count == 0 ? 0 : item.OrderDishes.ToList().Max(x => x.IntId);
                foreach (var dish in item.OrderDishes)
                {
                    // The first dish with a given IntId keeps it, and each later duplicate gets
                    // Max+1, Max+2 and so on. For example, 1, 2, 2, 3, 3 becomes 1, 2, 4, 3, 5.
                    // IntId is changed on the dish objects of the source order.
                    if (oldFlowids.Contains(dish.IntId))
                    {
                        dish.IntId = Maxflowid + flowid;
                        flowid++;
                        oldFlowids.Add(dish.IntId);
                    }
                    else
                    {
                        oldFlowids.Add(dish.IntId);
                    }
                }
                // The new table takes the same OrderDishes value as the source table, including
                // the renumbered ids.
                order.Tables.Add(new OrderTableModel
                {
                    Billno = ordertmp.Billno,
                    Cost = item.Cost,
                    Deposit = item.Deposit,
                    DtOperdate = item.DtOperdate,
                    Memo = item.Memo,
                    OperID = item.OperID,
                    OrderDishes = item.OrderDishes,
                    Person = item.Person,
                    State = item.State,
                    TableNo = item.TableNo,
                    TableName = item.TableName,
                    Workno = item.Workno,
                    WayNo = item.WayNo,
                    ChOrigin = item.ChOrigin
                });

            }
            return order;
        }

        /// <summary>
        /// 把 OrderMasterModel 转成 OrderTempMasterModel
        /// </summary>
        /// <param name="ordertmp"></param>
        /// <returns></returns>
        public static OrderTempMasterModel OrderTOTmpMaster(OrderMasterModel ordertmp)
        {
            // Mirrors OrderTmpTOMaster in the other direction, with the same header fields and the
            // same per-table renumbering.
            OrderTempMasterModel order = new OrderTempMasterModel();
            order.Billno = ordertmp.Billno;
            order.Business = ordertmp.Business;
            order.Busmode = ordertmp.Busmode;
            order.Bustype = ordertmp.Bustype;
            order.MainTableno = ordertmp.MainTableno;
            order.OperID = ordertmp.OperID;
            order.OperDate = ordertmp.OperDate;
            order.State = ordertmp.State;
            order.Workno = ordertmp.Workno;
            order.FlowNo = ordertmp.FlowNo;
            foreach (var item in ordertmp.Tables)
            {
                ArrayList oldFlowids = new ArrayList();
                int flowid = 1;
                // As in OrderTmpTOMaster, later duplicates of an IntId get ids above the table's
                // maximum, and the change is made on the source dish objects.
                int Maxflowid = item.OrderDishes.Count == 0 ? 0 : item.OrderDishes.ToList().Max(x => x.IntId);
                foreach (var dish in item.OrderDishes)
                {
                    if (oldFlowids.Contains(dish.IntId))
                    {
                        dish.IntId = Maxflowid + flowid;
                        flowid++;
                        oldFlowids.Add(dish.IntId);
                    }
                    else
                    {
                        oldFlowids.Add(dish.IntId);
                    }
                }
                // The table fields copied here match those copied in OrderTmpTOMaster, so a round
                // trip keeps them.
                order.Tables.Add(new OrderTempTableModel
                {
                    Billno = ordertmp.Billno,
                    Cost = item.Cost,
                    Deposit = item.Deposit,
                    DtOperdate = item.DtOperdate,
                    Memo = item.Memo,
                    OperID = item.OperID,
                    OrderDishes = item.OrderDishes,
                    Person = item.Person,
                    State = item.State,
                    TableNo = item.TableNo,
                    TableName = item.TableName,
                    Workno = item.Workno,
                    WayNo = item.WayNo,
                    ChOrigin = item.ChOrigin
                });


            }
            return order;
        }

        /// <summary>
        /// 保存促销活动后b餐台操作明细
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="Order"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool SaveTableDishes(PGSqlHelper helper, OrderTempMasterModel Order, ref string errMsg)
        {
            // Returns true only when every statement ran. Any exception, including one from an
            // order with no tables, is logged and reported through errMsg with a false result.
            errMsg = string.Empty;
            bool r = false;
            try
            {
                // The repository is used only to build insert parameters from entities; all
                // statements run through the helper passed in.
                LocalRepository<OrderTempMaster> repository = new LocalRepository<OrderTempMaster>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                // Bill and table numbers are taken from the first table only. They are escaped
                // because they are placed inside quoted literals in the SQL below.
                string billno = QuoteSqlLiteral(Order.Billno);
                string tableno = QuoteSqlLiteral(Convert.ToString(Order.Tables[0].TableNo));
                string sql = string.Empty;
                // Memo rows are deleted before dish rows because this statement finds them through
                // the unsaved dish rows (ch_saveflag '0'). Deleting the dishes first would leave
                // those memos behind.
                sql = string.Format(@"DELETE FROM selrofen_u_tmp_orderdish_memo WHERE ch_billno in (select ch_billno FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' and ch_saveflag = '0' ) and ch_tableno = '{1}' AND int_id IN (SELECT int_id
                       FROM selrofen_u_tmp_orderdish
                       WHERE ch_billno = '{0}'
                             AND ch_tableno = '{1}'
                             AND ch_saveflag = '0')", billno, tableno);
                int iR = helper.Execute(sql);
                // Only unsaved rows for this bill and table are removed; rows with any other
                // ch_saveflag stay.
                sql = string.Format("DELETE FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' and ch_saveflag = '0' ", billno, tableno);
                iR = helper.Execute(sql);

                // Cost is formatted straight into the statement as a number, not as a quoted
                // literal.
                sql = string.Format("UPDATE selrofen_u_tmp_table SET num_cost = {2}  WHERE  ch_billno = '{0}' AND ch_tableno = '{1}'", billno, tableno,Order.Tables[0].Cost);
                iR = helper.Execute(sql);

                List<OrderDishMemoModel> memos = new List<OrderDishMemoModel>();
                // Dishes are mapped after the flags below are set, so the mapped entities carry
                // the new ChSaveflag and PosNo. Only dishes from Tables[0] are inserted, while
                // memos are gathered from every table.
                foreach (var table in Order.Tables)
                {
                    foreach (var dish in table.OrderDishes)
                    {
                        dish.ChSaveflag = "0";
                        dish.PosNo = ClientConfig.Current.PosNo;
                        // Memos from all tables are collected into one list. A dish whose Memo is
                        // null makes Concat throw, which ends in the catch block with a false
                        // result.
                        memos = memos.Concat(dish.Memo).ToList();
                    }
                }
                // Mapping happens after the loop above, so the entities carry ChSaveflag "0" and
                // this POS number. The reinserted rows therefore match the delete filter on the
                // next save.
                var dishs = AutoMapper.Mapper.Map<IList<OrderTempDish>>(Order.Tables[0].OrderDishes);
                var memosnew = AutoMapper.Mapper.Map<IList<OrderTempDishMemo>>(memos);
                // The insert SQL and its parameter layout come from the registered mapping for the
                // entity's full type name; a type with no registered mapping fails the lookup and
                // the save.
                var orderDishEntityMapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
                helper.ReNameParams = true;
                int insertflag = 1;
                foreach (var dishitem in dishs)
                {
                    var prams = repository.GetParametersFromEntity(dishitem, orderDishEntityMapping.InsertSql);
                    helper.Execute(orderDishEntityMapping.InsertSql, prams);
                    insertflag++;
                }
                // The guard is needed because the memo mapping is found through the type of the
                // first memo.
                if (memosnew.Count > 0)
                {
                    var orderDishmemoEntityMapping = EntityMappingCollection.Mappings[memosnew[0].GetType().FullName];
                    foreach (var memoitem in memosnew)
                    {
                        var prams = repository.GetParametersFromEntity(memoitem, orderDishmemoEntityMapping.InsertSql);
                        helper.Execute(orderDishmemoEntityMapping.InsertSql, prams);
                        insertflag++;
                    }
                }

                // Reached only after the deletes, the cost update and every insert have run
                // without an exception.
                r = true;
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("保存促销后数据失败：" + ex.ToString());
                r = false;
                errMsg = ex.Message;
            }
            return r;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, for example a'b
        /// becomes a''b. A null value is returned as null.
        /// </summary>
        private static string QuoteSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
