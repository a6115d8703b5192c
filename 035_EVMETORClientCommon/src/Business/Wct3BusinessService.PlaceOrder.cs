/*
 * Saves an incoming order into temporary order tables through a PGSqlHelper, using the first entry
 * of Order.Tables as the table. Each method first clears earlier dish and memo rows for the bill
 * and that table. It inserts the bill master and table rows only when none exist for the bill
 * number, marks the dining table occupied unless the bill number starts with "T", and inserts
 * every dish and memo. It then rereads the bill's dishes, writes their net cost to the table row,
 * and adds each first-table dish's net quantity to its active sold-out warning row.
 * SaveDishTicketOrder replaces all dish rows and stamps memos with bill and table numbers;
 * SaveTmpOrder removes only rows flagged '0', reattaches stored memos to the reread dishes, and
 * logs affected rows at every step.
 */
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// 深桔点餐终端业务服务类
    /// </summary>
    public partial class Wct3BusinessService
    {
        /// <summary>
        /// 落单保存数据
        /// 通过【手机点单】来的数据
        /// 直接到【开桌落单】界面
        /// 保存到cybr_u_tmp_ordertable、selrofen_u_Tmp_order、selrofen_u_Tmp_orderdish、selrofen_u_Tmp_orderdish_memo表中
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="Order"></param>
        /// <returns></returns>
        public static bool SaveDishTicketOrder(PGSqlHelper helper, OrderTempMasterModel Order, ref string errMsg)
        {
            // Cleared first so a successful call hands back an empty message; only the outer catch
            // sets it again.
            errMsg = string.Empty;
            var success = false;
            try
            {
                // Used only to turn entities into parameter sets for the mapping-generated insert
                // SQL; every statement itself runs on helper.
                var serverHelper = new LocalRepository<OrderTempMaster>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                // ReNameParams is switched off around the hand-written statements that use @0/@1
                // placeholders and back on before the mapping-generated inserts.
                helper.ReNameParams = false;


                // Memos must go before dishes, because the subquery finds their int_id values
                // through the dish rows; reversed, the memos of deleted dishes would be left
                // behind.
                helper.Execute("DELETE FROM selrofen_u_tmp_orderdish_memo WHERE ch_billno = @0 AND ch_tableno = @1 AND int_id IN (SELECT int_id\r\n                       FROM selrofen_u_tmp_orderdish\r\n                       WHERE ch_billno = @0\r\n                             AND ch_tableno = @1\r\n                            )", Order.Billno, Order.Tables[0].TableNo);
                // Deletes every dish row for this bill and first table whatever its save flag, so
                // a resubmitted order replaces the earlier dish set instead of adding to it.
                helper.Execute("DELETE FROM selrofen_u_tmp_orderdish WHERE ch_billno = @0 AND ch_tableno =@1 ", Order.Billno, Order.Tables[0].TableNo);

                // 开桌
                var sql = $"SELECT count(1) FROM selrofen_u_tmp_master where trim(ch_billno)='{Order.Billno}'";
                // The master row is inserted only when no row with this trimmed bill number
                // exists, so repeated saves of one bill keep the existing master.
                var count = helper.ExecuteScalar<int>(sql);
                helper.ReNameParams = true;
                if (count == 0)
                {
                    // AutoMapper builds the entity; the insert SQL and its parameter names come
                    // from the entity mapping registered under the entity type's full name.
                    var orderMaster = Mapper.Map<OrderTempMaster>(Order);
                    var orderMasterMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                    var orderMasterParams = serverHelper.GetParametersFromEntity(orderMaster, orderMasterMapping.InsertSql);
                    helper.Execute(orderMasterMapping.InsertSql, orderMasterParams);
                }
                // Same existence check for the table row; only Tables[0] is mapped, so an order
                // with several tables still gets a single table row.
                sql = $"SELECT count(1) FROM selrofen_u_tmp_table where trim(ch_billno) = '{Order.Billno}' ";
                count = helper.ExecuteScalar<int>(sql);
                if (count == 0)
                {
                    // 台位
                    var orderTable = Mapper.Map<OrderTempTable>(Order.Tables[0]);
                    var orderTableMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                    var orderTableParams = serverHelper.GetParametersFromEntity(orderTable, orderTableMapping.InsertSql);
                    helper.Execute(orderTableMapping.InsertSql, orderTableParams);
                }
                // Bills starting with "T" leave selrofen_bt_table untouched; any other bill sets
                // the first table's row to ch_kind '1', the current time and this bill number.
                if (!Order.Billno.StartsWith("T"))
                {
                    helper.ReNameParams = false;
                    helper.Execute($"UPDATE selrofen_bt_table SET ch_kind= '1',dt_opertime = '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', ch_billno = @0 WHERE  ch_tableno = @1", Order.Billno, Order.Tables[0].TableNo);
                    helper.ReNameParams = true;
                }

                var memos = new List<OrderDishMemoModel>();
                // 点菜主表
                var order = Mapper.Map<IList<OrderTempDish>>(Order.Tables.SelectMany(t => t.OrderDishes).ToList());
                foreach (var table in Order.Tables)
                {
                    foreach (var dish in table.OrderDishes)
                    {
                        dish.ChSaveflag = "1";
                        // Each memo takes the bill and table number of its dish so it matches the
                        // delete filter on a later save; a dish with a null Memo throws here and
                        // the method returns false.
                        dish.Memo.ToList().ForEach(m =>
                        {
                            m.ChBillno = dish.ChBillno;
                            m.ChTableno = dish.ChTableno;
                        });
                        // Rebuilds the list on every dish, giving one flat list of all memos in
                        // dish order across all tables.
                        memos = memos.Concat(dish.Memo).ToList();
                    }
                }

                // 菜品做法
                var memosentity = Mapper.Map<IList<OrderTempDishMemo>>(memos);

                //  点菜从表
                var orderDishMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
                var i = 1;
                foreach (var item in order)
                {
                    // Saved dishes carry flag '1', which keeps them out of SaveTmpOrder's deletes
                    // that only remove rows flagged '0'.
                    item.ChSaveflag = "1";
                    var orderParams = serverHelper.GetParametersFromEntity(item, orderDishMapping.InsertSql);
                    helper.Execute(orderDishMapping.InsertSql, orderParams);
                    i++;
                }
                // 菜品做法
                if (memosentity.Count > 0)
                {
                    // The memo mapping is looked up from the first entity's runtime type, which is
                    // why the Count check is needed: indexing an empty list would throw.
                    var memoMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[memosentity[0].GetType().FullName];
                    foreach (var item in memosentity)
                    {
                        var orderParams = serverHelper.GetParametersFromEntity(item, memoMapping.InsertSql);
                        helper.Execute(memoMapping.InsertSql, orderParams);
                        i++;
                    }
                }


                // 计算成本
                {
                    // Cost is computed from the rows stored for the whole bill, matched on bill
                    // number only, so dishes on every table and from earlier saves are included,
                    // not just this order.
                    var sqldish = $"{orderDishMapping.SelectSql} where trim(ch_billno)='{Order.Billno}' ";
                    var entityDishes = helper.Query<OrderDish>(sqldish);
                    var dishes = Mapper.Map<List<OrderDishModel>>(entityDishes);

                    decimal costAmt = dishes.CalcuateCostAmount();  // 菜品高成本金额
                    decimal presentAmt = dishes.CalcuatePresentAmount(); // 赠送金额
                    decimal allowanceAmt = dishes.Where(x => x.ChAllowanceflag.IsTrue()).Sum(x => x.NumAllowance); // 折让金额
                    decimal discountAmt = dishes.CalcuateDiscountAmount(); // 菜品优惠金额

                    // Net cost is cost minus present, discount and allowance amounts, where
                    // allowance counts only dishes whose allowance flag is true; for example 100 -
                    // 10 - 5 - 3 = 82.
                    decimal total = costAmt
                                - presentAmt // 赠送金额
                                - discountAmt // 优惠金额
                                - allowanceAmt; // 折让金额
                    // The net cost is stored on the table row for this bill and the first table.
                    helper.Execute($"UPDATE selrofen_u_tmp_table SET num_cost = {total}  WHERE  ch_billno = '{Order.Billno}' AND ch_tableno = '{ Order.Tables[0].TableNo}'");

                    // Warning updates run in their own try so a failure there is logged and the
                    // save still returns true.
                    try
                    {
                        //更新菜品沽清情况 
                        var j = 0;
                        // Only dishes on the first table update warning counts.
                        foreach (var dish in Order.Tables[0].OrderDishes)
                        {
                            var cmdText = string.Empty;
                            //部分菜品实际名沉并非找温控POS一致导致的沽清问题解决(借用规格vch_spec来显示实际菜名)
                            string spec = dish.VchSpec == null ? "" : dish.VchSpec.Trim();
                            // One timestamp bounds both dates, selecting warning rows active at
                            // this moment with ch_state '1'.
                            var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            var sql3 = @"SELECT  int_flowID as IntFlowID,IFNULL(num_warn, 0) AS NumWarn ,
                                    IFNULL(num_sale, 0) AS NumSale,
                                    IFNULL(num_awoke, 0) AS NumAwoke
                                    ,IFNULL(vch_spec,'') AS VchSpec
                        FROM    selrofen_u_dish_warn
                        WHERE   trim(ch_dishno) = '" + dish.ChDishno.Trim() + @"'
                                AND trim(IFNULL(vch_spec,''))='" + spec + @"'
                                AND dt_operdate <= '" + now + @"' 
                                AND dt_end >= '" + now + @"' 
                                AND ch_state = '1' order by dt_end desc  ";

                            // On non-SQLite databases IFNULL is rewritten to COALESCE, which
                            // returns the same result for these two-argument calls.
                            if (!ClientConfig.Current.IsSqlite)
                            {
                                sql3 = sql3.Replace("IFNULL", "COALESCE");
                            }
                            // Rows are ordered by dt_end descending, so the warning that runs
                            // latest is the one updated.
                            var warnlist = helper.Query<DishWarnModel>(sql3).ToList();
                            if (warnlist != null && warnlist.Count > 0)
                            {
                                //判断该菜是否已经预警,修改还余菜数，剩余份数量以及手工上下架状态
                                var warn = warnlist.First();
                                var enbaleFlag = true;

                                {
                                    cmdText = "".PadLeft(j, ' ');
                                    // Adds the net quantity ordered minus returned; for example
                                    // NumNum 3 and NumBack 1 raise num_sale by 2.
                                    cmdText += string.Format("update selrofen_u_dish_warn set num_sale=num_sale+ {1},dt_update='{2}' where int_flowID={0}", warn.IntFlowID, (dish.NumNum - dish.NumBack), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    var re = helper.Execute("".PadLeft(j, ' ') + cmdText, null);

                                    j++;
                                }
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // The first dish's bill number identifies the sale in the log and stays
                        // empty when the first table has no dishes.
                        var saleId = "";
                        if (Order.Tables[0].OrderDishes != null && Order.Tables[0].OrderDishes.Count > 0)
                        {
                            saleId = Order.Tables[0].OrderDishes[0].ChBillno;
                        }
                        // Records the failure in the system log under the current operator's ID
                        // before writing the full exception to the middleware logger.
                        CommonService.SaveSystemLog("系统前台日志", "沽清处理", $"沽请处理：UpdateDishWarn执行异常:{ex.Message}", "扫码结账", saleId, EVMETOR.Core.Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID);

                        EVMETOR.Middleware.Logger.RecordString(ex.ToString());
                        EVMETOR.Middleware.Logger.Error(ex, true);
                    }
                    // Reached after the inner catch as well, so only exceptions outside the
                    // warning loop make the method fail.
                    success = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including an empty Tables list at the first Tables[0]
                // access, yields false with the exception message in errMsg.
                EVMETOR.Middleware.Logger.WriteWCT3Log("落单保存数据失败：" + ex.ToString(), null);
                success = false;
                errMsg = ex.Message;
            }
            return success;
        }

        /// <summary>
        /// 此界面的逻辑是【手机点单或者预定推送来落单】 没有走预结单
        /// 直接到【开桌落单】界面
        /// 保存到cybr_u_tmp_ordertable、selrofen_u_Tmp_order、selrofen_u_Tmp_orderdish、selrofen_u_Tmp_orderdish_memo表中
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="Order"></param>
        /// <returns></returns>
        public static bool SaveTmpOrder(PGSqlHelper helper, OrderTempMasterModel Order, ref string errMsg)
        {
            errMsg = string.Empty;
            var success = false;
            // Holds the affected-row count of the latest statement for each log line.
            var count = 0;
            try
            {
                // As in SaveDishTicketOrder, this only builds parameter sets for the
                // mapping-generated inserts executed on helper.
                var serverHelper = new LocalRepository<OrderTempMaster>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);

                helper.ReNameParams = false;


                // Removes only memos whose dishes are flagged '0'; dishes already saved with flag
                // '1' keep their memos, so this save adds to earlier ones instead of replacing
                // them.
                count = helper.Execute("DELETE FROM selrofen_u_tmp_orderdish_memo WHERE ch_billno in (select ch_billno FROM selrofen_u_tmp_orderdish WHERE ch_billno = @0 AND ch_tableno = @1 and ch_saveflag = '0') AND ch_tableno = @1 AND int_id IN (SELECT int_id\r\n                       FROM selrofen_u_tmp_orderdish\r\n                       WHERE ch_billno = @0\r\n                             AND ch_tableno = @1\r\n                            AND ch_saveflag = '0' )", Order.Billno, Order.Tables[0].TableNo);
                EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 落单前删除菜品做法 ,影响行数: {count}");

                // Runs after the memo delete because that delete's subqueries select through these
                // dish rows.
                count = helper.Execute("DELETE FROM selrofen_u_tmp_orderdish WHERE ch_billno = @0 AND ch_tableno = @1  and ch_saveflag = '0' ", Order.Billno, Order.Tables[0].TableNo);
                EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 落单前删除菜品 ,影响行数: {count}");

                // 开桌
                var sql = $"SELECT count(1) FROM selrofen_u_tmp_master where trim(ch_billno)='{Order.Billno}'";
                // A separate variable keeps the existence counts apart from the affected-row
                // counts used in the logs.
                var count1 = helper.ExecuteScalar<int>(sql);
                helper.ReNameParams = true;
                if (count1 == 0)
                {
                    var orderMaster = Mapper.Map<OrderTempMaster>(Order);
                    var orderMasterMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                    var orderMasterParams = serverHelper.GetParametersFromEntity(orderMaster, orderMasterMapping.InsertSql);
                    count = helper.Execute(orderMasterMapping.InsertSql, orderMasterParams);
                    EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 新建点菜主表 ,影响行数: {count}");
                }
                sql = $"SELECT count(1) FROM selrofen_u_tmp_table where trim(ch_billno) = '{Order.Billno}' ";
                count1 = helper.ExecuteScalar<int>(sql);
                if (count1 == 0)
                {
                    // 台位
                    var orderTable = Mapper.Map<OrderTempTable>(Order.Tables[0]);
                    var orderTableMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                    var orderTableParams = serverHelper.GetParametersFromEntity(orderTable, orderTableMapping.InsertSql);
                    count = helper.Execute(orderTableMapping.InsertSql, orderTableParams);
                    EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 新建开台主表 ,影响行数: {count}");
                }
                // Same rule as in SaveDishTicketOrder: bills starting with "T" leave the dining
                // table's status unchanged.
                if (!Order.Billno.StartsWith("T"))
                {
                    count = helper.Execute($"UPDATE selrofen_bt_table SET ch_kind= '1',dt_opertime = '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', ch_billno = @0 WHERE  ch_tableno = @1", Order.Billno, Order.Tables[0].TableNo);
                    EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 更新餐桌状态 ,影响行数: {count}");

                }

                var memos = new List<OrderDishMemoModel>();

                // 点菜主表
                var order = Mapper.Map<IList<OrderTempDish>>(Order.Tables.SelectMany(t => t.OrderDishes).ToList());
                foreach (var table in Order.Tables)
                {
                    foreach (var dish in table.OrderDishes)
                    {
                        dish.ChSaveflag = "1";
                        // Unlike SaveDishTicketOrder, memos keep the bill and table numbers they
                        // arrived with.
                        memos = memos.Concat(dish.Memo).ToList();
                    }
                }

                // 菜品做法
                var memosentity = Mapper.Map<IList<OrderTempDishMemo>>(memos);

                //  点菜从表
                var orderDishMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
                // Looked up from the declared memo entity type, so it is available even when there
                // are no memos.
                var orderMemoMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempDishMemo).FullName];
                var i = 1;
                foreach (var item in order)
                {
                    item.ChSaveflag = "1";
                    var orderParams = serverHelper.GetParametersFromEntity(item, orderDishMapping.InsertSql);
                    count = helper.Execute(orderDishMapping.InsertSql, orderParams);
                    // Logs each inserted dish number with its affected-row count.
                    EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 新增菜品[{item.ChDishno}] ,影响行数: {count}");

                    i++;
                }
                // 菜品做法
                if (memosentity.Count > 0)
                {
                    foreach (var item in memosentity)
                    {
                        var orderParams = serverHelper.GetParametersFromEntity(item, orderMemoMapping.InsertSql);
                        count = helper.Execute(orderMemoMapping.InsertSql, orderParams);
                        // Logs each memo by its print text with its affected-row count.
                        EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 新增菜品做法[{item.VchPrintMemo}] ,影响行数: {count}");
                        i++;
                    }
                }

                // 菜品和做法重新赋值
                {
                    // Rereads every stored dish for the bill, so saved dishes from earlier calls
                    // count toward the cost as well.
                    var sqldish = $"{orderDishMapping.SelectSql} where trim(ch_billno)='{Order.Billno}' ";
                    var entityDishes = helper.Query<OrderDish>(sqldish);


                    var dishes = Mapper.Map<List<OrderDishModel>>(entityDishes);




                    // Stored memos are reattached to the reread dishes by IntId, so the amounts
                    // below are computed from dishes carrying their saved memos; when the bill has
                    // no memo rows, dishes keep whatever Memo the mapping produced.
                    var sql1 = $"{orderMemoMapping.SelectSql} where trim(ch_billno)='{Order.Billno}' ";
                    var entityModemos = helper.Query<OrderTempDishMemo>(sql1);
                    if (entityModemos != null && entityModemos.Count() > 0)
                    {
                        var modemos = Mapper.Map<List<OrderDishMemoModel>>(entityModemos);
                        foreach (var item in dishes)
                        {
                            // 做法
                            item.Memo = modemos.FindAll(x => x.IntId == item.IntId).ToList().ToList();
                        }
                    }

                    // 计算成本
                    decimal costAmt = dishes.CalcuateCostAmount();  // 菜品高成本金额
                    decimal presentAmt = dishes.CalcuatePresentAmount(); // 赠送金额
                    decimal allowanceAmt = dishes.Where(x => x.ChAllowanceflag.IsTrue()).Sum(x => x.NumAllowance); // 折让金额
                    decimal discountAmt = dishes.CalcuateDiscountAmount(); // 菜品优惠金额

                    // Same net-cost formula as in SaveDishTicketOrder: cost minus present,
                    // discount and allowance.
                    decimal total = costAmt
                                - presentAmt // 赠送金额
                                - discountAmt // 优惠金额
                                - allowanceAmt; // 折让金额
                    // Writes the total to the table row of this bill and the first table, then
                    // logs the value with its affected-row count.
                    count = helper.Execute($"UPDATE selrofen_u_tmp_table SET num_cost = {total}  WHERE  ch_billno = '{Order.Billno}' AND ch_tableno = '{ Order.Tables[0].TableNo}'");
                    EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 更新开台数据 [{total}] ,影响行数: {count}");
                    try
                    {
                        //更新菜品沽清情况 
                        var j = 0;
                        foreach (var dish in Order.Tables[0].OrderDishes)
                        {
                            var cmdText = string.Empty;
                            //部分菜品实际名沉并非找温控POS一致导致的沽清问题解决(借用规格vch_spec来显示实际菜名)
                            string spec = dish.VchSpec == null ? "" : dish.VchSpec.Trim();
                            var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            var sql3 = @"SELECT  int_flowID as IntFlowID,IFNULL(num_warn, 0) AS NumWarn ,
                                    IFNULL(num_sale, 0) AS NumSale,
                                    IFNULL(num_awoke, 0) AS NumAwoke
                                    ,IFNULL(vch_spec,'') AS VchSpec
                        FROM    selrofen_u_dish_warn
                        WHERE   trim(ch_dishno) = '" + dish.ChDishno.Trim() + @"'
                                AND trim(IFNULL(vch_spec,''))='" + spec + @"'
                                AND dt_operdate <= '" + now + @"' 
                                AND dt_end >= '" + now + @"' 
                                AND ch_state = '1' order by dt_end desc  ";
                            // COALESCE replaces IFNULL when the client is not running on SQLite.
                            if (!ClientConfig.Current.IsSqlite)
                            {
                                sql3 = sql3.Replace("IFNULL", "COALESCE");
                            }

                            // With rows ordered by dt_end descending, only the latest-ending
                            // active warning is updated.
                            var warnlist = helper.Query<DishWarnModel>(sql3).ToList();
                            if (warnlist != null && warnlist.Count > 0)
                            {
                                //判断该菜是否已经预警,修改还余菜数，剩余份数量以及手工上下架状态
                                var warn = warnlist.First();
                                var enbaleFlag = true;

                                {
                                    cmdText = "".PadLeft(j, ' ');
                                    // num_sale grows by quantity ordered minus quantity returned
                                    // for this dish.
                                    cmdText += string.Format("update selrofen_u_dish_warn set num_sale=num_sale+ {1},dt_update='{2}' where int_flowID={0}", warn.IntFlowID, (dish.NumNum - dish.NumBack), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    count = helper.Execute("".PadLeft(j, ' ') + cmdText, null);

                                    EVMETOR.Middleware.Logger.KZLog($"{Order.Billno}  {Order.Tables[0].TableNo} 更新菜品沽清状态[{dish.ChDishno}] ,影响行数: {count}");
                                    j++;
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Only used to tag the log entry; it stays empty when the first table has
                        // no dishes.
                        var saleId = "";
                        if (Order.Tables[0].OrderDishes != null && Order.Tables[0].OrderDishes.Count > 0)
                        {
                            saleId = Order.Tables[0].OrderDishes[0].ChBillno;
                        }
                        CommonService.SaveSystemLog("系统前台日志", "沽清处理", $"沽请处理：UpdateDishWarn执行异常:{ex.Message}", "扫码结账", saleId, EVMETOR.Core.Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID);

                        EVMETOR.Middleware.Logger.RecordString(ex.ToString());
                        EVMETOR.Middleware.Logger.Error(ex, true);
                    }
                    // Set after the warning loop whether or not it failed, so warning errors never
                    // make the save report failure.
                    success = true;
                }
            }
            catch (Exception ex)
            {
                // Any earlier exception ends the method with false and the message in errMsg;
                // statements already executed before it are not undone here.
                EVMETOR.Middleware.Logger.WriteWCT3Log("落单保存数据失败：" + ex.ToString(), null);
                success = false;
                errMsg = ex.Message;
            }
            return success;
        }
    }
}
