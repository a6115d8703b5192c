/*
 * Saves a table's in-progress order by queuing SQL statements in a dictionary (SQL text as key,
 * parameter array or null as value) and running the whole batch in one call at the end. For the
 * bill's first table it deletes the stored dish and memo rows, re-inserts every dish and memo,
 * stamps the master's operation time and writes the recomputed table cost. On a repeated add, the
 * unsaved dishes are also copied to each other table of the same bill. There, half-item pricing is
 * adjusted and present dishes are added or removed by the active present rules before those rows
 * are queued. Any exception is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using AutoMapper;
using EVMETOR.Client.Common.Business.BaseData;
using EVMETOR.Core;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 日日清
    /// </summary>
    public partial class OrderTempService:IOrderTempService
    {
        /// <summary>
        /// 保存日日清数据
        /// </summary>
        /// <param name="IsMultAdd">是否是多次加单</param>
        public bool SaveTempOrder(ref OrderTempMasterModel masterModel, DiningTableModel tableModel, bool IsMultAdd,
            ref string msg)
        {
            // Everything up to the final ExecuteNonQuery only builds objects and queued
            // statements, so an exception at any step ends in the catch before the batch runs.
            try
            {
                // Keys are the SQL text, so two identical statements cannot both be added:
                // Dictionary.Add throws on a duplicate key, which the catch turns into false.
                // Repeated insert statements are made unique by padding them with leading spaces.
                var dbParamsDict = new Dictionary<string,DbParameter[]>();
                // Collects the memos of every dish processed in the first loop; later they are
                // mapped to entities and queued as inserts.
                var memos = new List<OrderDishMemoModel>();
                //1. 过滤掉重复记录（公共菜）
                masterModel.Tables[0].OrderDishes =
                (
                    from p in masterModel.Tables[0].OrderDishes
                    group p by new { p.ChBillno, p.ChTableno, p.IntId } into g
                    select g.First()
                ).ToList();

                // By now the dish list holds one row per bill, table and IntId, keeping the first
                // of each group. This split, and the one for new dishes below, must run before the
                // loop that sets every ChSaveflag to "1", or every dish would land in this list.
                var oldOrderDishes = masterModel.Tables[0].OrderDishes.ToList()
                    .FindAll(x => x.ChSaveflag == "1"); // 已下单菜肴
                // The pre-save check runs only when this is not a repeated add, some dishes are
                // already saved, the sale mode is "Table" and checkout-before-eating is off. If
                // CheckBeforeSave returns false, the method returns before the batch is executed.
                if (!IsMultAdd && oldOrderDishes != null && oldOrderDishes.Count > 0 && ClientConfig.Current.SaleMode.Equals("Table") && !ClientConfig.Current.IsOpenCheckoutBeforeEat)
                {
                    if (!CheckBeforeSave(oldOrderDishes, ref msg))
                    {
                        return false;
                    }
                }
                // Holds the same dish objects as the table list, so the later loops change these
                // very instances; in the repeated-add block this list is the source of dishes
                // copied to other tables.
                var newOrderDishes = masterModel.Tables[0].OrderDishes.ToList()
                    .FindAll(x => x.ChSaveflag != "1"); // 未下单菜
                // Gathers every dish from every table of masterModel, which is later handed to
                // UpdateDishWarn as the unsaved set.
                var newOrderDishesInfos = new List<OrderDishModel>();
                // OrderDishModel is a class, since its members are assigned through the foreach
                // variable, so these stamps change the objects that Tables[0].OrderDishes is
                // mapped from below.
                foreach (OrderTempTableModel table in masterModel.Tables)
                {

                    // State "1" and Upflag "N" are set on the in-memory table only; nothing below
                    // writes these fields for the first table.
                    table.State = "1";
                    table.Upflag = "N";
                    
                    foreach (OrderDishModel dish in table.OrderDishes)
                    {
                        dish.ChBillno = masterModel.Billno;
                        dish.ChTableno = table.TableNo;

                        // Only dishes that were not yet saved get the current time; saved dishes
                        // keep their stored DtOperdate. The check must come before ChSaveflag is
                        // overwritten on the next line.
                        if (dish.ChSaveflag != "1")
                            dish.DtOperdate = DateTime.Now; //原先是下单操作的不变化
                        dish.ChSaveflag = "1";

                        // Memos inherit the bill and table of their dish, and logs are linked to
                        // the dish through its UUID, so child rows match the parent after the
                        // parent is re-stamped.
                        dish.Memo.ToList().ForEach(m => { m.ChBillno = dish.ChBillno; m.ChTableno = dish.ChTableno; });
                        dish.Logs.ToList().ForEach(l => l.OrderDishId = dish.UUID);
                        
                        // Concat builds a new list on every dish, so memos ends up in dish order,
                        // then memo order within each dish.
                        memos = memos.Concat(dish.Memo).ToList();

                        newOrderDishesInfos.Add(dish);

                    }

                }
                // Only the first table's dishes become insert rows; AutoMapper creates new entity
                // objects, so later changes to the dish models do not alter these rows.
                IList<OrderTempDish> newTempDishes = Mapper.Map<IList<OrderTempDish>>(masterModel.Tables[0].OrderDishes);
                IList<OrderTempDishMemo> temMemos = Mapper.Map<IList<OrderTempDishMemo>>(memos);
                // The query runs immediately, while the DELETE below is only queued, so it still
                // returns the rows stored before this save. They become the "already saved" set
                // passed to UpdateDishWarn.
                var oldOrderDisheEntities = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(
                    $"Select * FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{masterModel.Billno}' AND ch_tableno = '{masterModel.Tables[0].TableNo}'",
                    CommandType.Text);


                // The master's operation time is written as a "yyyy-MM-dd HH:mm:ss" string literal
                // inside the statement, which carries no parameters.
                dbParamsDict.Add(string.Format("UPDATE selrofen_u_tmp_master SET dt_operdate = '{1}'  WHERE  ch_billno = '{0}'", 
                    masterModel.Billno,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), null);
                // The dish and memo rows of this bill and table are queued for deletion before any
                // insert is queued, so the insert statements rewrite the table's full contents.
                dbParamsDict.Add(
                    $"DELETE FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{masterModel.Billno}' AND ch_tableno = '{masterModel.Tables[0].TableNo}'",
                    null);
                dbParamsDict.Add(
                    $"DELETE FROM selrofen_u_tmp_orderdish_memo WHERE ch_billno = '{masterModel.Billno}' AND ch_tableno = '{masterModel.Tables[0].TableNo}'",
                    null);

                // Net cost is gross cost minus present amount, minus allowances, minus discount.
                // For example, 100 − 10 − 5 − 15 gives 70, stored as the table's Cost.
                var realCost = masterModel.Tables[0].OrderDishes.CalcuateCostAmount();
                var allowAmount = masterModel.Tables[0].OrderDishes.CalcuatePresentAmount();
                // Allowances are summed only over dishes whose ChAllowanceflag is true; the other
                // three figures come from extension helpers on the dish list.
                var attachAmont = masterModel.Tables[0].OrderDishes
                    .Where(x => x.ChAllowanceflag.IsTrue())
                    .Sum(x => x.NumAllowance);
                var discount = masterModel.Tables[0].OrderDishes.CalcuateDiscountAmount();
                var realAmount = realCost - allowAmount - attachAmont - discount;
                masterModel.Tables[0].Cost = realAmount;

                // The cost is formatted straight into the UPDATE text for the first table of this
                // bill.
                dbParamsDict.Add(
                    string.Format(
                        "UPDATE selrofen_u_tmp_table SET num_cost = {2}  WHERE  ch_billno = '{0}' AND ch_tableno = '{1}'",
                        masterModel.Billno,
                        masterModel.Tables[0].TableNo,masterModel.Tables[0].Cost), null);


                // The OrderTempDish mapping supplies the InsertSql reused for every dish row, here
                // and in the repeated-add block.
                var mapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];

                // The log lists every dish queued for the first table as 【dish number：IntId】,
                // framed by separator lines.
                string logStr = $"{Environment.NewLine}=========================================="
                                + $"单号：{masterModel.Billno} "
                                + $"{Environment.NewLine}>>>>本次落单所有品项：";

                // j is the padding counter shared by every padded insert key in the method. It
                // starts at 1 and only grows, so each padded key gets a length not used before.
                int j = 1;                
                foreach (var tempDish in newTempDishes)
                {
                    var param =
                    _masterRepository.GetParametersFromEntity(tempDish, mapping.InsertSql);

                    // With j = 1 the key is " INSERT…" and with j = 2 it is "  INSERT…", so the
                    // same InsertSql can be queued once per row without a duplicate-key exception.
                    dbParamsDict.Add(string.Format("{0}{1}","".PadLeft(j, ' '),mapping.InsertSql), param);

                    j += 1;


                    logStr += $"【{tempDish.ChDishno}：{tempDish.IntId}】";
                }

                logStr += $"{Environment.NewLine}" +
                          $"===============================End================================={Environment.NewLine}";

                // The log is written before the batch runs, so it records the intended rows even
                // if the execution fails.
                Logger.LogSystem(logStr);

                // The Count check guards temMemos[0], which the mapping lookup needs to get the
                // memo entity type.
                if (temMemos.Count > 0)
                {
                    // Memo inserts continue the same j sequence as the dish inserts, so their
                    // padded keys never collide with any earlier one.
                    var memoMapping = EntityMappingCollection.Mappings[temMemos[0].GetType().FullName];
                    foreach (var memo in temMemos)
                    {
                        var param = _masterRepository.GetParametersFromEntity(memo,
                            memoMapping.InsertSql);
                        dbParamsDict.Add(string.Format("{0}{1}", "".PadLeft(j, ' '),memoMapping.InsertSql), param);
                        j += 1;
                    }
                }


                // The pre-save database rows are mapped back to models so UpdateDishWarn can
                // compare them. UpdateDishWarn is called with false for these saved dishes and
                // with true for the unsaved set, and both calls receive the shared statement
                // dictionary.
                IList<OrderDishModel> oldOrderDishModels = Mapper.Map<IList<OrderDishModel>>(oldOrderDisheEntities); //已保存的菜

                //记录修改的原单
                _commonService.UpdateDishWarn(false, oldOrderDishModels, dbParamsDict); //已保存的菜
                _commonService.UpdateDishWarn(true, newOrderDishesInfos, dbParamsDict); //未保存的菜

                //多次加单
                if (IsMultAdd && newOrderDishes.Count > 0)
                {
                    // This block runs only for a repeated add with at least one unsaved dish. It
                    // copies those dishes to every other table of the same bill and queues their
                    // rows and cost updates in the same batch.
                    var dishService = new DishService();
                    // The full dish catalogue is loaded once and searched below for the dish each
                    // present rule gives away.
                    var newDishes = dishService.GetAllDishes(false, false);//获取菜品        
                    // The bill is reloaded through the current table, so the copies are based on
                    // the stored contents of the bill's tables.
                    var orderTempMasterModelTemp = GetOrderTempMasterByBillNo(tableModel);

                    //获取当前单所有包括明细

                    var currentOrderMaster =
                        orderTempMasterModelTemp.Tables.ToList()
                            .Find(x => x.TableNo == tableModel.Tableno && x.WayNo == tableModel.Wayno);
                    // The table being saved, matched on both table number and way number, is
                    // removed so only the bill's other tables receive copies.
                    orderTempMasterModelTemp.Tables.Remove(currentOrderMaster);

                    // With no other table on the bill, nothing beyond the first table's statements
                    // is queued.
                    if (orderTempMasterModelTemp.Tables.Count > 0)
                    {
                        
                        // The present rules are fetched once and shared by every table and dish in
                        // the loop.
                        var dishPresentBll = new DishPresentService();
                        //获取设置的赠菜用菜标准
                        IList<DishPresentModel> dishPresentRuleList = dishPresentBll.GetUsefulGivePresentRules();
                        foreach (OrderTempTableModel table in orderTempMasterModelTemp.Tables)
                        {
                            // New IntIds are idMaxTemp + idMax. If the table's highest IntId is 7,
                            // the first added dish gets 8 and the next 9, and each generated
                            // present dish also takes the next number.
                            int idMax = 1;
                            // An empty table starts counting from PrePayDishCount instead of a
                            // maximum IntId.
                            int idMaxTemp = table.OrderDishes.Count == 0 ? table.PrePayDishCount : table.OrderDishes.ToList().Max(x => x.IntId);//保持菜肴序号连续

                            // The memo list is cleared per table, so the memo inserts queued for a
                            // table hold only the memos of dishes added to it.
                            memos.Clear();
                            table.State = "1";
                            table.Upflag = "N";
                            // Collects the copied dishes and generated present dishes for this
                            // table; it becomes that table's insert rows and the unsaved set for
                            // UpdateDishWarn.
                            var newOrderDishesInfosAdd = new List<OrderDishModel>();
                            foreach (var item in newOrderDishes)
                            {
                                // Hand-added present dishes linked to another dish are not copied;
                                // present dishes for this table are rebuilt from the rules below
                                // instead.
                                if (item.ChHand == "Y" && item.ChPresentflag == "Y" &&
                                    !string.IsNullOrEmpty(item.ChOrdishno))
                                {
                                    continue;
                                }
                                // The same dish objects are reused for every table, so IntId,
                                // table number and bill are overwritten on each pass. Each table's
                                // rows are mapped at the end of its own pass, before the next
                                // table changes them.
                                item.IntId = idMaxTemp + idMax;
                                item.ChTableno = table.TableNo;
                                item.ChBillno = tableModel.Billno;
                                item.ChTableno = table.TableNo;
                                item.ChSaveflag = "1";
                                // Each dish's memos are renumbered from 1 in IntPmId and take the
                                // dish's new IntId and table.
                                var pmid = 1;
                                item.Memo.ToList().ForEach(m =>
                                {
                                    m.ChBillno = item.ChBillno;
                                    m.ChTableno = item.ChTableno;
                                    m.IntId = item.IntId;
                                    m.IntPmId = pmid;
                                    pmid++;
                                });

                                #region 赠菜
                                #region 更新半品状态
                                // Half-item pricing is decided before the dish is added to the
                                // table, so the counts below do not include the dish itself.
                                if (item.Dish.ChHalfflag.IsTrue())
                                {

                                    // Sums the net quantity (NumNum − NumBack) of plain full-price
                                    // lines of the same dish and spec. A plain line has no
                                    // special, allowance or present flag, a discount of 100 and a
                                    // ChConsult that is not a substring of "12", and is neither
                                    // favourable nor part of a suit.
                                    var sumAddNum =
                                    table.OrderDishes
                                        .Where(x => x.ChSpecialflag == "N")
                                        .Where(x => x.ChAllowanceflag == "N")
                                        .Where(x => x.ChPresentflag == "N")
                                        .Where(x => x.IntDiscount == 100)
                                        .Where(x => !"12".Contains(x.ChConsult))
                                        .Where(x => !x.ChFaviurable.IsTrue())
                                        .Where(x => !x.ChSuitflag.IsTrue())
                                        .Where(x => x.ChDishno.Trim().Equals(item.ChDishno))
                                        .Where(x => x.VchSpec.Trim().Equals(item.VchSpec.Trim()))
                                        .Sum(x => x.NumNum - x.NumBack);
                                    // Net quantity of lines of the same dish and spec whose
                                    // ChSpecialflag is "H", compared case-insensitively.
                                    var sumPreHalfNum = table.OrderDishes
                                            .Where(x => "H".Equals(x.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                            .Where(x => x.ChDishno.Trim().Equals(item.ChDishno))
                                            .Where(x => x.VchSpec.Trim().Equals(item.VchSpec.Trim()))
                                            .Sum(x => x.NumNum - x.NumBack);

                                    // Full-price dishes already used up by present rules are
                                    // subtracted before deciding on half pricing.
                                    var sumPresentHalfNum = 0.0m;
                                    var curpreRuleList =
                                        dishPresentRuleList.Where(
                                            r =>
                                                r.DishNo.Equals(item.ChDishno.Trim()) && r.Spec.Equals(item.VchSpec.Trim())
                                            )
                                            .ToList();
                                    if (curpreRuleList == null || curpreRuleList.Count == 0)
                                    {
                                        sumPresentHalfNum = 0.0m;
                                    }
                                    else
                                    {
                                        foreach (var curRule in curpreRuleList)
                                        {
                                            // For each rule, sums the hand-added present lines
                                            // linked to this dish and spec whose dish and spec
                                            // match the rule's present dish.
                                            var sumPresentTempNum =
                                            table.OrderDishes
                                                .Where(d => d.ChHand.IsTrue())
                                                .Where(
                                                    d =>
                                                        !string.IsNullOrEmpty(d.ChOrdishno) &&
                                                        d.ChOrdishno.Trim().Equals(item.ChDishno.Trim()))
                                                .Where(
                                                    d =>
                                                        d.VchOrdishSpec != null &&
                                                        d.VchOrdishSpec.Trim().Equals(item.VchSpec.Trim()))
                                                .Where(d => d.ChDishno.Trim().Equals(curRule.PresentNo.Trim()))
                                                .Where(
                                                    d =>
                                                        d.VchSpec.Trim()
                                                            .Equals(curRule.PreSpec == null ? "" : curRule.PreSpec.Trim()))
                                                .Sum(x => x.NumNum - x.NumBack);
                                            if (sumPresentTempNum > 0)
                                            {
                                                // Each Num presents use up Base full dishes. With
                                                // Num 1, Base 2 and 3 present units, Math.Floor(3 /
                                                // 1) * 2 gives 6.
                                                sumPresentHalfNum += Math.Floor(sumPresentTempNum / curRule.Num) *
                                                                     curRule.Base;
                                            }
                                        }

                                    }



                                    // For example, 3 plain lines minus 2 used by presents leaves 1
                                    // full dish.
                                    sumAddNum -= sumPresentHalfNum;

                                    // If fewer half lines exist than remaining full dishes, the
                                    // item becomes a half. With 1 full dish and 0 half lines, a
                                    // single item priced 20 is set to 10 and flagged "H".
                                    if (sumPreHalfNum < sumAddNum && sumAddNum > 0)
                                    {
                                        // Only single-quantity items are halved, and the "H" check
                                        // keeps an item from being halved twice.
                                        if (item.ChSpecialflag != "H" && item.NumNum == 1)
                                        {
                                            item.NumPrice /= 2;
                                            item.ChSpecialflag = "H";
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise a single-quantity half item goes back to full:
                                        // its price is doubled and its flag reset to "N".
                                        if (item.ChSpecialflag == "H" && item.NumNum == 1)
                                        {
                                            item.NumPrice *= 2;
                                            item.ChSpecialflag = "N";
                                        }
                                    }
                                }
                                #endregion

                                #region 生成赠菜
                                // The dish is added to the table before the present count, so the
                                // counts below include it.
                                memos = memos.Concat(item.Memo).ToList();
                                table.OrderDishes.Add(item);
                                newOrderDishesInfosAdd.Add(item);
                                idMax++;

                                // Present rules apply only to this dish number and trimmed spec;
                                // with none, no present lines change for this dish.
                                var curRuleList =
                              dishPresentRuleList.Where(
                                  r =>
                                      r.DishNo.Equals(item.ChDishno.Trim()) && r.Spec.Equals(item.VchSpec.Trim())
                                  )
                                  .ToList();
                                if (curRuleList != null && curRuleList.Count > 0)
                                {

                                    // Net quantity of eligible full-price, non-hand lines of this
                                    // dish and spec. An item just flagged "H" above is excluded by
                                    // the "N" filter.
                                    var orderedDishNum =
                                        table.OrderDishes.Where(d => d.IntDiscount == 100)
                                                .Where(d => !"12".Contains(d.ChConsult))
                                                .Where(d => !d.ChFaviurable.IsTrue())
                                                .Where(d => "N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                                .Where(d => !d.ChAllowanceflag.IsTrue())
                                                .Where(d => !d.ChSuitflag.IsTrue())
                                                .Where(d => !d.ChHand.IsTrue())
                                                .Where(
                                                    d =>
                                                        d.ChDishno.Trim().Equals(item.ChDishno.Trim()) &&
                                                        d.VchSpec.Trim().Equals(item.VchSpec.Trim()))
                                                    .Sum(x => x.NumNum - x.NumBack);
                                    var orderedDishHalfNum =
                                        table.OrderDishes.Where(d => "H".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                                .Where(d => d.ChDishno.Trim().Equals(item.ChDishno))
                                                .Where(d => d.VchSpec.Trim().Equals(item.VchSpec.Trim()))
                                                    .Sum(x => x.NumNum - x.NumBack);

                                    // Half lines are subtracted from full lines: 3 full lines and
                                    // 1 half line count as 2.
                                    orderedDishNum -= orderedDishHalfNum;//半品和全品数量换算


                                    // Totals the full dishes already covered by present lines of
                                    // all active rules.
                                    decimal sumPresentNum = 0;


                                    // Holds the existing present lines that may be removed if
                                    // presents exceed the qualifying dishes.
                                    var newOrderPresentDishes = new List<OrderDishModel>();


                                    foreach (DishPresentModel rule in curRuleList)
                                    {
                                        // Only rules whose time window contains the current time
                                        // count toward existing presents.
                                        if (DateTime.Now.IsBetweenTime(rule.BeginTime, rule.EndTime))
                                        {
                                            // SingleOrDefault throws if more than one catalogue
                                            // dish matches the rule, and the catch then returns
                                            // false.
                                            DishModel preDish =
                                                newDishes.Where(
                                                    d =>
                                                        d.ChDishno.Trim().Equals(rule.PresentNo.Trim()) &&
                                                        (string.IsNullOrEmpty(rule.PreSpec) ||
                                                         d.DishSpecs.Any(
                                                             s => s.VchSpec.Trim().Equals(rule.PreSpec.Trim()))))
                                                    .SingleOrDefault(d =>
                                                        d.ChDishno.Trim().Equals(rule.PresentNo.Trim()) &&
                                                        (string.IsNullOrEmpty(rule.PreSpec) ||
                                                         d.DishSpecs.Any(
                                                             s => s.VchSpec.Trim().Equals(rule.PreSpec.Trim()))));
                                            if (preDish != null)
                                            {
                                                // Existing present lines on the table linked to this
                                                // dish and spec, with a positive net quantity.
                                                List<OrderDishModel> orderedPreDish = table.OrderDishes.Where(
                                                    d =>
                                                        d.ChHand.IsTrue() &&
                                                        d.ChDishno.Trim().Equals(rule.PresentNo.Trim()) &&
                                                        d.VchSpec.Trim().Equals(rule.PreSpec == null ? "" : rule.PreSpec.Trim()) &&
                                                        !string.IsNullOrEmpty(d.ChOrdishno) &&
                                                        d.ChOrdishno.Trim().Equals(item.ChDishno.Trim()) &&
                                                        d.VchOrdishSpec != null &&
                                                        d.VchOrdishSpec.Trim().Equals(item.VchSpec.Trim()) &&
                                                        (d.NumNum - d.NumBack) > 0).ToList();
                                                if (orderedPreDish != null && orderedPreDish.Count > 0)
                                                { //已点的赠菜份数
                                                    // Lines are counted, not quantities: 2 present lines
                                                    // under a rule with Base 3 cover 6 full dishes.
                                                    int preNewNum = orderedPreDish.Count;
                                                    sumPresentNum += preNewNum * rule.Base;
                                                    newOrderPresentDishes.AddRange(orderedPreDish);
                                                }
                                            }
                                        }
                                    }

                                    // Looks in the incoming unsaved dishes for a present line
                                    // linked to this dish; both the Where and the FirstOrDefault
                                    // use the same test, so the first match is taken.
                                    OrderDishModel curPresentDishModel = newOrderDishes.Where(
                                        d =>
                                            d.ChHand.IsTrue() &&
                                            !string.IsNullOrEmpty(d.ChOrdishno) &&
                                            d.ChOrdishno.Trim().Equals(item.ChDishno.Trim()) &&
                                            d.VchOrdishSpec != null &&
                                            d.VchOrdishSpec.Trim().Equals(item.VchSpec.Trim()) &&
                                            (d.NumNum - d.NumBack) > 0)
                                                                                    .FirstOrDefault(d =>
                                                                                d.ChHand.IsTrue() &&
                                                                                !string.IsNullOrEmpty(d.ChOrdishno) &&
                                                                                d.ChOrdishno.Trim().Equals(item.ChDishno.Trim()) &&
                                                                                d.VchOrdishSpec != null &&
                                                                                d.VchOrdishSpec.Trim().Equals(item.VchSpec.Trim()) &&
                                                                                (d.NumNum - d.NumBack) > 0);

                                    // The first rule is the default; a matching present line in
                                    // the incoming dishes picks the rule with that present dish
                                    // and spec. This choice does not check the rule's time window.
                                    DishPresentModel curPresentRule = curRuleList[0];
                                    if (curPresentDishModel != null)
                                    {
                                        curPresentRule =
                                            curRuleList.Where(
                                                r =>
                                                    r.PresentNo.Trim().Equals(curPresentDishModel.ChDishno.Trim()) &&
                                                    (r.PreSpec == null ? "" : r.PreSpec.Trim()).Equals(curPresentDishModel.VchSpec.Trim()))
                                                .FirstOrDefault();

                                        // If no rule matches the chosen present line, the choice
                                        // falls back to the first rule.
                                        if (curPresentRule == null)
                                        {
                                            curPresentRule = curRuleList[0];
                                        }
                                    }


                                    // Finds the catalogue dish given away by the chosen rule; if
                                    // none exists, no present lines are added or removed.
                                    DishModel preDishNow =
                                        newDishes.Where(
                                            d =>
                                                d.ChDishno.Trim().Equals(curPresentRule.PresentNo.Trim()) &&
                                                (string.IsNullOrEmpty(curPresentRule.PreSpec) ||
                                                 d.DishSpecs.Any(
                                                     s => s.VchSpec.Trim().Equals(curPresentRule.PreSpec.Trim()))))
                                            .FirstOrDefault(d =>
                                                                d.ChDishno.Trim().Equals(curPresentRule.PresentNo.Trim()) &&
                                                                (string.IsNullOrEmpty(curPresentRule.PreSpec) ||
                                                                 d.DishSpecs.Any(
                                                                     s => s.VchSpec.Trim().Equals(curPresentRule.PreSpec.Trim()))));
                                    if (preDishNow != null)
                                    {
                                        // For a dish with several specs, the spec named by the
                                        // rule and its three prices are written onto the catalogue
                                        // dish object, and that object is used for the new present
                                        // lines.
                                        if (preDishNow.DishSpecs != null && preDishNow.DishSpecs.Count > 1)
                                        { //一个菜品有多个款式，按选择的赠菜对应款式赠送
                                            var curPreSpecModel =
                                                preDishNow.DishSpecs.Where(
                                                    P => P.VchSpec.Trim().Equals(curPresentRule.PreSpec.Trim()))
                                                    .FirstOrDefault();
                                            if (curPreSpecModel != null && !string.IsNullOrEmpty(curPreSpecModel.VchSpec))
                                            {
                                                preDishNow.VchSpec = curPreSpecModel.VchSpec;
                                                preDishNow.NumPrice1 = curPreSpecModel.NumPrice1.TryDec();
                                                preDishNow.NumMPrice1 = curPreSpecModel.NumMPrice1.TryDec();
                                                preDishNow.NumOutprice = curPreSpecModel.NumOutprice.TryDec();
                                            }

                                        }


                                        // Presents exceeding qualifying dishes are trimmed from
                                        // the table's list, earliest IntId first, so they drop out
                                        // of the cost computed below.
                                        if (sumPresentNum > orderedDishNum)
                                        {
                                            // With 4 covered dishes, 1 qualifying dish and Base 2,
                                            // Math.Ceiling(3 / 2) removes 2 present lines. A Base
                                            // of zero throws DivideByZeroException, which the
                                            // catch turns into false.
                                            var removeNum = Convert.ToInt32(Math.Ceiling((sumPresentNum - orderedDishNum) / curPresentRule.Base));
                                            var removeList = newOrderPresentDishes.OrderBy(d => d.IntId).Take(removeNum);

                                            foreach (var removeDish in removeList)
                                            {
                                                table.OrderDishes.Remove(removeDish);
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the surplus of qualifying dishes is turned
                                            // into whole presents. With 5 qualifying, 2 covered
                                            // and Base 2, diff is 3, Math.Floor gives 1, and one
                                            // present line is added.
                                            decimal diff = orderedDishNum - sumPresentNum;
                                            decimal calcNum = diff / curPresentRule.Base;
                                            calcNum = Convert.ToInt32(Math.Floor(calcNum));
                                            // A surplus smaller than Base yields no present.
                                            decimal newPresetNum = diff < curPresentRule.Base ? 0 : calcNum;

                                            if (newPresetNum > 0)
                                            {
                                                for (int i = 0; i < newPresetNum; i++)
                                                {
                                                    // Each present line uses the rule's Num as quantity
                                                    // and the catalogue NumPrice1 as price. It is
                                                    // flagged as a hand-added present, linked back to
                                                    // the dish and spec, and uses the same sequence
                                                    // number for IntId and IntOldid.
                                                    var newItem =
                                                        new OrderDishModel()
                                                        {
                                                            IntId = idMaxTemp + idMax,
                                                            ChTableno = table.TableNo,
                                                            ChBillno = table.Billno,
                                                            ChSaveflag = "1",
                                                            ChDishno = preDishNow.ChDishno.Trim(),
                                                            VchSpec = curPresentRule.PreSpec ?? "",
                                                            Dish = preDishNow,
                                                            NumNum = curPresentRule.Num,
                                                            NumPrice = preDishNow.NumPrice1,
                                                            ChPresentflag = "Y",
                                                            ChHand = "Y",
                                                            ChOrdishno = item.ChDishno,
                                                            VchOrdishSpec = item.VchSpec.Trim(),
                                                            PosNo = ClientConfig.Current.PosNo,
                                                            VchComputer = Computer.Instance.ComputerName,
                                                            VchOperID = item.VchOperID,
                                                            DtOperdate = DateTime.Now,
                                                            NumPriceOrg = preDishNow.NumPrice1,
                                                            NumPriceOrg1 = preDishNow.NumPrice1,
                                                            IntOldid = idMaxTemp + idMax
                                                        };

                                                    // New presents go into the table's list so the cost
                                                    // below counts them, and into the per-table list so
                                                    // they are inserted.
                                                    table.OrderDishes.Add(newItem);
                                                    newOrderDishesInfosAdd.Add(newItem);
                                                    idMax++;
                                                }
                                            }
                                        }

                                    }
                                }
                                #endregion
                                #endregion

                                // This runs once per copied dish and passes the per-table list as
                                // it stands, including dishes from earlier passes.
                                _commonService.UpdateDishWarn(true, newOrderDishesInfosAdd, dbParamsDict); //未保存的菜
                            }
                            // The table's cost is recomputed from its full dish list with the same
                            // formula as for the first table.
                            var realCostNew = table.OrderDishes.CalcuateCostAmount();
                            var allowAmountNew = table.OrderDishes.CalcuatePresentAmount();
                            var attachAmontNew = table.OrderDishes
                                .Where(x => x.ChAllowanceflag.IsTrue())
                                .Sum(x => x.NumAllowance);
                            var discountNew = table.OrderDishes.CalcuateDiscountAmount();
                            var realAmountNew = realCostNew - allowAmountNew - attachAmontNew - discountNew;
                            table.Cost =realAmountNew;

                            // The cost update is prefixed with j spaces but j is not incremented
                            // here; its numbers and table differ from the first table's update.
                            dbParamsDict.Add(
                    "".PadLeft(j, ' ') + string.Format(
                        "UPDATE selrofen_u_tmp_table SET num_cost = {2}  WHERE  ch_billno = '{0}' AND ch_tableno = '{1}'",
                        table.Billno,
                        table.TableNo, table.Cost), null);

                            // Memos gathered for this table are mapped again from scratch and
                            // queued with fresh padded keys.
                            temMemos = Mapper.Map<IList<OrderTempDishMemo>>(memos);
                            if (temMemos.Count > 0)
                            {
                                var memoMapping = EntityMappingCollection.Mappings[temMemos[0].GetType().FullName];
                                foreach (var memo in temMemos)
                                {
                                    var param = _masterRepository.GetParametersFromEntity(memo,
                                        memoMapping.InsertSql);
                                    dbParamsDict.Add(string.Format("{0}{1}", "".PadLeft(j, ' '), memoMapping.InsertSql), param);
                                    j += 1;
                                }
                            }

                            // Only dishes added in this pass become insert rows; rows already on
                            // the table are neither deleted nor re-inserted.
                            newTempDishes = Mapper.Map<IList<OrderTempDish>>(newOrderDishesInfosAdd);

                            foreach (var tempDish in newTempDishes)
                            {
                                var param =
                                _masterRepository.GetParametersFromEntity(tempDish, mapping.InsertSql);

                                dbParamsDict.Add(string.Format("{0}{1}", "".PadLeft(j, ' '),mapping.InsertSql), param);

                                j += 1;
                            }
                        }
                    }
                }
                // The statements queued in dbParamsDict are executed in one call, and its result
                // is returned as the outcome of the save.
                var result = _masterRepository.DatabaseHelper.ExecuteNonQuery(dbParamsDict);

                return result;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false; msg is not set on this path.
                Logger.Error(ex, true);
                return false;
            }
        }
    }
}
