/*
 * Saves a mobile POS order, and its checkout when it carries payment details, to the local
 * database; the single entry method returns false with msg set if anything fails. A bill number
 * beginning with T is rewritten to begin with B. Member consumption is settled on the server
 * before any local write, and a pre-pay order can open its table. Dishes are renumbered after the
 * highest int_id already stored, and every insert, update and delete is queued as SQL text keyed
 * to its parameters in one dictionary, which is passed to ExecuteNonQuery at once. For paid orders
 * a second batch reads each saved dish back by UUID and queues its discount, gift, coupon,
 * allowance, commission and material-flag rows; TextParameter builds the string parameters all
 * these commands use.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.Common;
using Npgsql;
using EVMETOR.Middleware;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware.Entities.Pos;
using System.Collections.Concurrent;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using System.IO;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Services.Pos;
using AutoMapper;

namespace EVMETOR.Client.Common.Business
{
    public partial class Wct3BusinessService
    {
        /// <summary>
        /// 手机版pos点餐-保存点餐
        /// </summary> 
        public static bool MobilePosShop_SaveTableOrderForPay(OrderMasterModel order, CheckoutMasterModel checkout, ref string msg, string source = "")
        {
            // Every failure below, including an empty dish list or a null lookup result, ends in
            // the outer catch, which returns false with the exception message in msg, except the
            // member failures, which return early with their own message.
            try
            {
                // All reads and both write batches in this method go through this repository's
                // DatabaseHelper, and GetParametersFromEntity binds entity values to each mapped
                // SQL statement.
                LocalRepository<EVMETOR.Middleware.Entities.Pos.UTogo> dataRepository =
                     new LocalRepository<EVMETOR.Middleware.Entities.Pos.UTogo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);

                //商品更新
                CommonService cb = new CommonService();
                cb.CalcSuitDetailAmt(order);
                // Keys are the SQL text and values its parameters, so every queued statement needs
                // distinct text; Dictionary.Add throws on a duplicate key, which is why repeated
                // inserts below are padded or carry a fresh GUID.
                IDictionary<string, DbParameter[]> commands = new Dictionary<string, DbParameter[]>();
                //删除临时库可能存在的订单
                string delbill = checkout.Billno;
                string newbillno = checkout.Billno;
                // A T prefix is swapped for B on the checkout, the order, its first table, each of
                // that table's dishes and their memos, e.g. T20001 becomes B20001; other numbers
                // are kept unchanged.
                if (checkout.Billno.StartsWith("T")) {
                    newbillno = "B" + newbillno.Substring(1);
                    checkout.Billno = newbillno;
                    order.Billno = newbillno;
                    order.Billno = newbillno;
                    order.Tables[0].Billno = newbillno;
                    order.Tables[0].OrderDishes.ToList().ForEach(x => {
                        x.ChBillno = newbillno;
                        if (x.Memo != null)
                        {
                            x.Memo.ToList().ForEach(t => t.ChBillno = newbillno);
                        }
                    });
                }
                // These deletes are only queued here; they run with the first batch, so the int_id
                // lookups further down still see any temp rows.
                commands.Add("delete from selrofen_u_tmp_orderdish where ch_billno = @billno", new DbParameter[] { TextParameter("@billno", delbill) });
                commands.Add("delete from selrofen_u_tmp_orderdish_memo where ch_billno = @billno", new DbParameter[] { TextParameter("@billno", delbill) });

                //会员处理是否成功
                var memberService = ServiceProxy.Create<Middleware.Services.Vip.IVipMember>(ClientConfig.Current.ServerAddress);
                // With no member number the order skips member settlement entirely and
                // checkout.VipMember stays as passed in.
                if (!string.IsNullOrEmpty(checkout.MemberNo))
                {
                    //当存在会员
                    try
                    {
                        // The member is looked up on the server for this store's branch; a null
                        // result lets the save go on with no member settlement.
                        var CheckoutMember = memberService.GetMemberByMemberno(checkout.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                        if (CheckoutMember != null)
                        {
                            // Setting VipMember here makes later steps fill CardRemain on every
                            // payment detail and lets dishes take the member-discount log branch.
                            checkout.VipMember = CheckoutMember;
                            checkout.Hq = "Y";
                            // Member consumption is settled before any local command runs, so a
                            // failure here returns false with nothing written locally.
                            bool IsSuccess = SaveMemberConsume(order, checkout, ref msg);
                            // The log line holds today's date and every payment detail's Memo
                            // joined by '#', followed by the settlement result.
                            string logStr = DateTime.Now.ToString("yyyy-MM-dd") + "，付款编号备注：";
                            checkout.Details.ToList().ForEach(p => { logStr += p.Memo + "#"; });
                           
                            Logger.WriteWCT3Log(logStr + " 线上处理结果：" + IsSuccess.ToString(), null);
                            if (IsSuccess == false)
                            {
                                Logger.WriteWCT3Log(msg, new Exception(string.Format("单号为：{0};会员{1}结算失败！", checkout.Billno, checkout.MemberNo)));
                                msg = string.Format("单号为：{0};会员{1}结算失败！", checkout.Billno, checkout.MemberNo);
                                return false;
                            }
                            // Only details with pay mode 02 that carry a StatusModel are
                            // candidates; each one whose StatusModel also has a PayModel is
                            // switched to pay mode Z3 using that PayModel.
                            var paytypes = checkout.Details.Where(x => "02".Equals(x.PayModeNo) && x.StatusModel != null).ToList();
                            if (paytypes != null && paytypes.Count > 0)
                            {
                                paytypes.ToList().ForEach(x => {
                                    if (x.StatusModel != null && x.StatusModel.PayModel != null) //门店权限开启
                                    {
                                        x.PayModeNo = "Z3";
                                        x.PayMode = x.StatusModel.PayModel;
                                    }
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from the lookup or from SaveMemberConsume lands here, so
                        // msg always reports a query failure and any earlier message is
                        // overwritten.
                        msg = string.Format("单号为：{0};会员{1}查询失败！", checkout.Billno, checkout.MemberNo);
                        Logger.WriteWCT3Log(msg, ex);
                        return false;
                    }
                }

                //查询是否有预结桌台信息
                bool hasPrePay = false;
                string PreMemo = "";
                if (order.IsPrePay)
                {
                    // The dining table row is read by the first table's number; with no matching
                    // row no pre-pay commands are queued.
                    var tables = dataRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.BaseData.DiningTable>("select * from selrofen_bt_table where ch_tableno = @tableno",
                       CommandType.Text, new DbParameter[] { TextParameter("@tableno", order.Tables[0].TableNo) });

                    if (tables != null && tables.Count > 0)
                    {
                        var table = tables[0];
                        // An empty bill number on the table means it is not yet open: the table
                        // row is updated to point at this bill and a temp table row and a temp
                        // master row are inserted for it.
                        if (string.IsNullOrEmpty(table.Billno))
                        {
                            table.Opertime = DateTime.Now;
                            table.Kind = "1";
                            table.State = "N";
                            table.Tableno = order.Tables[0].TableNo;
                            table.Billno = checkout.Billno;
                            // Entity mappings are looked up by the entity type's full name and
                            // supply the update or insert SQL that GetParametersFromEntity fills
                            // from the entity.
                            var mApping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(EVMETOR.Middleware.Entities.BaseData.DiningTable).FullName];
                            var tsql1 = dataRepository.GetParametersFromEntity(table, mApping.GetUpdateSql());
                            commands.Add(mApping.GetUpdateSql(), tsql1);

                            var tempTable = new OrderTempTable();
                            tempTable.BillnoMemo = order.Tables[0].Memo;
                            tempTable.Person = order.Tables[0].Person;
                            tempTable.Upflag = "N";
                            tempTable.TableNo = order.Tables[0].TableNo;
                            tempTable.Workno = order.Tables[0].Workno;
                            tempTable.OperID = EVMETOR.Core.Singleton<OperatorModel>.Instance.VchOperID;
                            tempTable.DtOperdate = DateTime.Now;
                            tempTable.Billno = checkout.Billno;
                            tempTable.State = "1";
                            tempTable.Cost = 0M;
                            tempTable.ChOrigin = order.Tables[0].ChOrigin;
                            var mApping1 = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                            var tsql = dataRepository.GetParametersFromEntity(tempTable, mApping1.InsertSql);
                            commands.Add(mApping1.InsertSql, tsql);

                            var tempMaster = new OrderTempMaster();
                            tempMaster.Billno = checkout.Billno;
                            tempMaster.Bustype = checkout.Bustype;
                            tempMaster.Upflag = "N";
                            tempMaster.State = "1";
                            tempMaster.OperID = tempTable.OperID;
                            tempMaster.OperDate = tempTable.DtOperdate;
                            // Business is 1 when the configured sale mode equals pos in any letter
                            // case, otherwise 2.
                            tempMaster.Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2";
                            tempMaster.Busmode = "1";
                            var mApping2 = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                            var tsql2 = dataRepository.GetParametersFromEntity(tempMaster, mApping2.InsertSql);
                            commands.Add(mApping2.InsertSql, tsql2);
                        }
                        else
                        {
                            // The table already holds a bill: its temp row gets the order's bill
                            // memo and a zero cost, and its stored vch_memo is read back as
                            // PreMemo.
                            commands.Add("update selrofen_u_tmp_table set billnomemo = @billnomemo, num_cost = 0 where ch_billno = @billno and ch_tableno = @tableno",
                                new DbParameter[] { TextParameter("@billnomemo", order.Tables[0].BillnoMemo), TextParameter("@billno", order.Tables[0].Billno), TextParameter("@tableno", order.Tables[0].TableNo) });
                            hasPrePay = true;
                            string sql = "select vch_memo from selrofen_u_tmp_table where ch_billno=@billno and ch_tableno=@tableno";
                            PreMemo = dataRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text,
                                new DbParameter[] { TextParameter("@billno", order.Tables[0].Billno), TextParameter("@tableno", order.Tables[0].TableNo) }).TryStr();
                        }
                    }
                }

                List<OrderDishMemoModel> memoAll = new List<OrderDishMemoModel>();
                // The highest int_id is read from both the saved dish table and the temp dish
                // table for this bill and table, and the larger one becomes the offset for new
                // dish ids.
                string sqlOrderDishIntId = "select max(ifnull(int_id,0)) from selrofen_u_orderdish where trim(ch_billno)=@billno and ch_tableno = @tableno ";
                if (!ClientConfig.Current.IsSqlite)
                {
                    // ifnull is SQLite syntax, so for any other database the query text is
                    // switched to COALESCE.
                    sqlOrderDishIntId = sqlOrderDishIntId.Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
                }
                object objOrderDishIntId = dataRepository.DatabaseHelper.ExecuteQueryAsSingle(sqlOrderDishIntId, CommandType.Text,
                    new DbParameter[] { TextParameter("@billno", order.Billno), TextParameter("@tableno", order.Tables[0].TableNo) });
                // A bill with no earlier dishes gives an offset of 0, so dish ids stay as sent.
                int maxIntId = objOrderDishIntId.TryInt(0);
                sqlOrderDishIntId = "select max(ifnull(int_id,0)) from selrofen_u_tmp_orderdish where trim(ch_billno)=@billno and ch_tableno = @tableno ";
                if (!ClientConfig.Current.IsSqlite)
                {
                    sqlOrderDishIntId = sqlOrderDishIntId.Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
                }
                objOrderDishIntId = dataRepository.DatabaseHelper.ExecuteQueryAsSingle(sqlOrderDishIntId, CommandType.Text,
                    new DbParameter[] { TextParameter("@billno", order.Billno), TextParameter("@tableno", order.Tables[0].TableNo) });
                // Example: saved dishes reach int_id 5 and temp dishes reach 7, so maxIntId is 7
                // and incoming dishes 1 and 2 become 8 and 9.
                if (maxIntId < objOrderDishIntId.TryInt(0))
                {
                    maxIntId = objOrderDishIntId.TryInt(0);
                }

                // OperDate is fixed once here and reused as dt_operdate in the gift, coupon,
                // discount and allowance log rows of the second batch.
                order.OperDate = DateTime.Now;
                foreach (var table in order.Tables)
                {
                    table.Memo = PreMemo;
                    table.Billno = order.Billno;
                    table.State = "1";
                    table.PayNo = checkout.Payno;
                    table.Upflag = "N";
                    // Every table's dishes are stamped with this bill, table and payment number,
                    // and unless a source is given each is tagged with the default WCT3 computer
                    // name.
                    foreach (var dish in table.OrderDishes)
                    {
                        dish.ChBillno = order.Billno;
                        dish.ChTableno = table.TableNo.Trim();
                        dish.ChPayno = checkout.Payno;
                        // Offsetting by maxIntId keeps new ids above every id already stored for
                        // this bill and table.
                        dish.IntId = dish.IntId + maxIntId;
                        dish.VchComputer = string.IsNullOrEmpty(source) ? "微餐厅3:WCT3" : source;
                        dish.ChUpflag = "N";
                        dish.ChSaveflag = "1";
                        // Free-text DishMemo replaces the dish's memo list with one hand-written
                        // memo; its IntPmId is the old list size plus one, e.g. 3 when two memos
                        // existed, but those two are no longer in the list.
                        if (!string.IsNullOrEmpty(dish.DishMemo))
                        {
                            OrderDishMemoModel dDish = new OrderDishMemoModel()
                            {
                                ChBillno = order.Billno,
                                ChTableno = order.Tables[0].TableNo,
                                ChHand = "Y",
                                VchPrintMemo = dish.DishMemo,
                                ChQtyflag = "N",
                                ChNo = "",
                                IntPmId = (dish.Memo == null ? 0 : dish.Memo.Count) + 1,
                                IntId = dish.IntId,
                                NumNum = dish.NumNum,
                                NumBack = dish.NumBack,
                                NumPriceAdd = dish.NumPriceAdd,
                                ChUpflag = "N",
                                ChMaterialflag = "N",
                                IsMemo = true,
                            };
                            IList<OrderDishMemoModel> orderDishMemo = new List<OrderDishMemoModel>();
                            orderDishMemo.Add(dDish);

                            dish.Memo = orderDishMemo;
                        }
                        else
                        {
                            // Without free text, existing memos are rekeyed to the dish's new
                            // IntId, bill and first table so they still point at their dish.
                            if (dish.Memo != null)
                            {
                                foreach (var memo in dish.Memo)
                                {
                                    memo.IntId = dish.IntId;
                                    memo.ChBillno = order.Billno;
                                    memo.ChTableno = order.Tables[0].TableNo;
                                }
                            }
                        }
                        // Concat needs dish.Memo to be non-null. A dish with neither free text nor
                        // a memo list adds no memos.
                        if (dish.Memo != null)
                            memoAll = memoAll.Concat(dish.Memo).ToList();
                    }
                }

                // The checkout takes its bill, business type and trimmed table number from the
                // order so the checkout rows match the saved order.
                checkout.Billno = order.Billno;
                checkout.Bustype = order.Bustype;
                checkout.Tableno = order.Tables[0].TableNo.Trim();
                foreach (var dtl in checkout.Details)
                {
                    // CardRemain is the member's Num_Amount plus checkout.Due, written on every
                    // detail only when a member was found above.
                    dtl.Payno = checkout.Payno;
                    if (checkout.VipMember != null)
                        dtl.CardRemain = checkout.VipMember.Num_Amount + (checkout.Due);
                }

                // AutoMapper turns the models into entities; only the first table and its dishes
                // are written, though every table was stamped above.
                var orderMaster = Mapper.Map<OrderMaster>(order);
                var orderTable = Mapper.Map<OrderTable>(order.Tables[0]);

                var mapping = EntityMappingCollection.Mappings[orderMaster.GetType().FullName];
                var mapping02 = EntityMappingCollection.Mappings[orderTable.GetType().FullName];
                // The master row is inserted when no row exists for this bill and updated
                // otherwise; the table row below follows the same rule.
                var countObj = dataRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_master where ch_billno = @billno", CommandType.Text, new DbParameter[] { TextParameter("@billno", order.Billno) });
                if (countObj.TryInt() == 0)
                {
                    var orderMasterSql = dataRepository.GetParametersFromEntity(orderMaster, mapping.InsertSql);
                    commands.Add(mapping.InsertSql, orderMasterSql);
                }
                else
                {
                    var orderMasterSql = dataRepository.GetParametersFromEntity(orderMaster, mapping.UpdateSql);
                    commands.Add(mapping.UpdateSql, orderMasterSql);
                }

                object objct = dataRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_table where ch_billno = @billno", CommandType.Text, new DbParameter[] { TextParameter("@billno", order.Billno) });
                if (objct.TryInt() == 0)
                {
                    var orderTableSql = dataRepository.GetParametersFromEntity(orderTable, mapping02.InsertSql);
                    commands.Add(mapping02.InsertSql, orderTableSql);
                }
                else
                {
                    var orderTableSql = dataRepository.GetParametersFromEntity(orderTable, mapping02.UpdateSql);
                    commands.Add(mapping02.UpdateSql, orderTableSql);
                }

                var orderDishes = Mapper.Map<IList<OrderDish>>(order.Tables[0].OrderDishes);
                var memos = Mapper.Map<IList<OrderDishMemo>>(memoAll);
                // The mapping is taken from the first dish, so an order with no dishes throws here
                // and the method returns false.
                var orderDishsMapping = EntityMappingCollection.Mappings[orderDishes[0].GetType().FullName];
                // Every dish insert shares one SQL text, so each key is left-padded with one more
                // space than the last, lengths L, L+1, L+2, keeping the keys distinct without
                // changing the SQL.
                var sql_length = orderDishsMapping.InsertSql.Length;
                foreach (var item in orderDishes)
                {
                    var orderDishSql = dataRepository.GetParametersFromEntity(item, orderDishsMapping.InsertSql);
                    commands.Add(orderDishsMapping.InsertSql.PadLeft(sql_length, ' '), orderDishSql);
                    sql_length++;
                }

                if (memos.Count > 0)
                {
                    var memosMapping = EntityMappingCollection.Mappings[memos[0].GetType().FullName];
                    // Memo inserts restart padding at their own SQL length; their text differs
                    // from the dish insert, so the keys cannot collide.
                    sql_length = memosMapping.InsertSql.Length;
                    foreach (var item in memos)
                    {
                        var memoSql = dataRepository.GetParametersFromEntity(item, memosMapping.InsertSql);
                        //执行顺序实际并不一致，将在方法内排序
                        commands.Add(memosMapping.InsertSql.PadLeft(sql_length, ' '), memoSql);
                        sql_length++;
                    }
                }

                //更新预警清单
                cb.UpdateDishWarn(true, order.Tables[0].OrderDishes, commands);

                // Orders without payment details run the batch built so far on its own.
                if (checkout != null && checkout.Details != null && checkout.Details.Count > 0)
                {
                    // Unless a source is given, the checkout and every detail get the default WCT3
                    // computer name.
                    checkout.Computer = string.IsNullOrEmpty(source) ? "微餐厅3:WCT3" : source;
                    checkout.Details.ToList().ForEach(d =>
                    {
                        d.Computer = string.IsNullOrEmpty(source) ? "微餐厅3:WCT3" : source;
                    });

                    var ckm = Mapper.Map<CheckoutMaster>(checkout);
                    var ckds = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);
                    var ckmMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[ckm.GetType().FullName];
                    var ckmsql = dataRepository.GetParametersFromEntity(ckm, ckmMapping.InsertSql);
                    commands.Add(ckmMapping.InsertSql, ckmsql);

                    // Taking the first detail's mapping is fine here because the enclosing check
                    // ensures at least one detail.
                    var ckdsMapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[ckds[0].GetType().FullName];
                    sql_length = ckdsMapping.InsertSql.Length;
                    foreach (var item in ckds)
                    {
                        Logger.WriteScanOrderLog((DateTime.Now.ToString("yyyy-MM-dd") + ",付款编号备注：" + item.Memo));
                        var sql = dataRepository.GetParametersFromEntity(item, ckdsMapping.InsertSql);
                        //执行顺序实际并不一致，将在方法内排序
                        commands.Add(ckdsMapping.InsertSql.PadLeft(sql_length, ' '), sql);
                        sql_length++;
                    }

                    //扣减物料库存
                    cb.UpdateDishMaterialNum(true, order.Tables[0].OrderDishes, commands);

                    // This first batch must run before the loop below, because each log row needs
                    // the stored dish's IntFlowID, which is read back from the saved row.
                    var result = dataRepository.DatabaseHelper.ExecuteNonQuery(commands);
                    // Clearing lets the same dictionary collect the second batch; the queued first
                    // batch has already been passed to ExecuteNonQuery.
                    commands.Clear();

                    //品项特体
                    foreach (var d in order.Tables[0].OrderDishes)
                    {
                        // The dish UUID is bound as a Guid parameter so the saved row can be found
                        // by it.
                        var odp = new NpgsqlParameter("@UUID", d.UUID) { Size = 32, DbType = DbType.Guid };

                        //修改 物料扣减
                        var orderdish = dataRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>("select * from selrofen_u_orderdish where UUID = @UUID", CommandType.Text, new DbParameter[] { odp }).SingleOrDefault();
                        // A dish whose row cannot be read back gets no material update and no log
                        // rows.
                        if (orderdish == null)
                        {
                            continue;
                        }
                        // Each material update embeds the dish UUID, so its SQL text and key are
                        // unique for each dish.
                        commands.Add(string.Format(@"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={0} where UUID='{1}' ", orderdish.IntFlowID, d.UUID), null);

                        string inserLog = string.Empty;
                        //没有品项销售记员工提成
                        var dish = d.Dish;
                        // When the order carries no item data for the dish it is fetched from the
                        // server by dish number; if that also fails, a type -1 log row records an
                        // online/offline item mismatch with amount 0.
                        if (dish == null)
                        {
                            //不是最新的商品信息，处理一下
                            var wct3Service = ServiceProxy.Create<Middleware.Services.Pos.IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);

                            dish = wct3Service.GetDishInfoByNo(d.ChDishno);
                            if (dish == null)
                            {
                                inserLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , @impower , @operid , '{0}' , {1} , '线上线下品项不一致' , {2} ,'{3}','{4}')       ",
                            d.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), orderdish.IntFlowID, 0, d.UUID, Guid.NewGuid().SequentialGUID());
                                commands.Add(inserLog, new DbParameter[] { TextParameter("@impower", EVMETOR.Core.Singleton<OperatorModel>.Instance.VchOperID), TextParameter("@operid", d.VchOperID) });
                            }
                        }
                        // Only the first matching case writes a log row, in this order: gift,
                        // coupon or fixed discount, member price, line discount, allowance. Each
                        // row embeds a new GUID, keeping every key unique.
                        if (d.ChPresentflag.IsTrue())
                        {
                            inserLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '3' , @impower , @reason , @operid , '{0}' , '{1}' , '' , '' , null ,'{2}' ,'{3}')   ",
                                order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), orderdish.IntFlowID, d.UUID, Guid.NewGuid().SequentialGUID());
                            commands.Add(inserLog, new DbParameter[] {
                                TextParameter("@impower", d.vch_impower == null ? EVMETOR.Core.Singleton<OperatorModel>.Instance.VchOperID : d.vch_impower),
                                TextParameter("@reason", d.vch_reason),
                                TextParameter("@operid", order.OperID) });
                        }
                        else if (d.ChConsult != "0")
                        {
                            // Any ChConsult other than 0 defaults to type 4, fixed discount; E, F,
                            // G and Y select gift coupon, upgrade coupon, dish discount coupon and
                            // allowance coupon, with the title stored as vch_memo.
                            string type = "4", title = "定折";
                            if (d.ChConsult == "E")
                            {
                                type = "E";
                                title = "赠送券";
                            }
                            else if (d.ChConsult == "F")
                            {
                                type = "F";
                                title = "升级券";
                            }
                            else if (d.ChConsult == "G")
                            {
                                type = "G";
                                title = "菜品折让券";
                            }
                            else if (d.ChConsult == "Y")
                            {
                                type = "Y";
                                title = "折让券";
                            }
                            inserLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '{0}' , @impower , @reason , @operid , '{1}' ,'{2}' , '{3}' , '' , null ,'{4}','{5}' )   ", type,
                            order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), orderdish.IntFlowID, title, d.UUID, Guid.NewGuid().SequentialGUID());
                            commands.Add(inserLog, new DbParameter[] {
                                TextParameter("@impower", d.vch_impower == null ? EVMETOR.Core.Singleton<OperatorModel>.Instance.VchOperID : d.vch_impower),
                                TextParameter("@reason", d.vch_reason),
                                TextParameter("@operid", order.OperID) });
                        }
                        else if (checkout.VipMember != null && d.NumPrice != 0 && d.ChSuitflag != "Y" && d.IfMemberPrice)
                        {
                            Middleware.Models.Vip.VipMemberModel memModel = checkout.VipMember;
                            string memMemo = string.Empty;
                            if (!string.IsNullOrEmpty(memModel.MType.Favourable))
                            {
                                // Favourable 1 gives 会员特价 followed by :会员价 when Pricekind is 1,
                                // otherwise the raw Pricekind with no colon.
                                if (memModel.MType.Favourable == "1")
                                {
                                    memMemo += "会员特价";
                                    if (memModel.MType.Pricekind == "1")
                                    {
                                        memMemo += ":会员价";
                                    }
                                    else
                                    {
                                        memMemo += memModel.MType.Pricekind;
                                    }
                                }
                                else if (memModel.MType.Favourable == "2")
                                {
                                    // Example: Favourable 2 with Discount 90 gives 固定折扣:90%.
                                    memMemo += "固定折扣:" + memModel.MType.Discount.ToString() + "%";
                                }
                                else if (memModel.MType.Favourable == "3")
                                {
                                    memMemo += "方案折扣";
                                    if (!string.IsNullOrEmpty(memModel.MType.Projectno))
                                    {
                                        // For scheme discounts the project name is read from the
                                        // local project table and appended after a colon when
                                        // found.
                                        object proObj = dataRepository.DatabaseHelper.ExecuteQueryAsSingle("SELECT vch_projectname FROM selrofen_bt_project WHERE ch_projectno = @projectno", CommandType.Text, new DbParameter[] { TextParameter("@projectno", memModel.MType.Projectno) });
                                        if (proObj != null)
                                        {
                                            memMemo += ":" + proObj.ToString();
                                        }
                                    }
                                }

                                // Any Favourable value other than 1, 2 or 3 still writes the row,
                                // with an empty memo.
                                inserLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '2' , '会员' , '会员折扣' , @operid , '{0}' , 0 , @memo , @memberno , 'Y','{1}','{2}' )   ",
                                order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), d.UUID, Guid.NewGuid().SequentialGUID());
                                commands.Add(inserLog, new DbParameter[] {
                                    TextParameter("@operid", order.OperID),
                                    TextParameter("@memo", memMemo),
                                    TextParameter("@memberno", memModel.Memberno) });
                            }
                        }
                        else if (d.IntDiscount != 100 && d.NumPrice != 0 && d.ChSuitflag != "Y")
                        {
                            inserLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '2' , @impower , @reason , @operid , '{0}' , 0 , @memo , '' , null ,'{1}','{2}' )   ",
                             order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), d.UUID, Guid.NewGuid().SequentialGUID());
                            commands.Add(inserLog, new DbParameter[] {
                                TextParameter("@impower", d.vch_impower == null ? EVMETOR.Core.Singleton<OperatorModel>.Instance.VchOperID : d.vch_impower),
                                TextParameter("@reason", d.vch_reason),
                                TextParameter("@operid", order.OperID),
                                TextParameter("@memo", string.IsNullOrEmpty(d.ProjectName) ? "整单折扣:" + d.IntDiscount.ToString() : "方案折扣:" + d.ProjectName) });
                        }
                        else if (d.ChAllowanceflag.IsTrue())
                        {
                            // The head-office flag is Y when the dish carries a member number and
                            // N otherwise, and the memo records the allowance amount.
                            inserLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '9' , @impower , @reason , @operid , '{0}' , 0 , '{1}' , @memberno , '{2}' ,'{3}','{4}' )  ", order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                                              "折让额:" + d.NumAllowance.ToString(), string.IsNullOrEmpty(d.VchMemberno) ? 'N' : 'Y', d.UUID, Guid.NewGuid().SequentialGUID());
                            commands.Add(inserLog, new DbParameter[] {
                                TextParameter("@impower", d.vch_impower == null ? EVMETOR.Core.Singleton<OperatorModel>.Instance.VchOperID : d.vch_impower),
                                TextParameter("@reason", d.vch_reason),
                                TextParameter("@operid", order.OperID),
                                TextParameter("@memberno", d.VchMemberno) });
                        }

                        //品项销售员提成
                        if (dish != null && dish.ChDishflag.IsTrue())
                        {
                            //计算提成
                            decimal deduct;
                            deduct = 0;
                            if (dish.ChDishtype == "1")
                            {
                                //这里是提成的比例
                                deduct = dish.IntDishDeduct.Value / 100 * (d.NumNum - d.NumBack) * d.NumPrice * ((decimal)d.IntDiscount / 100);
                            }
                            else if (dish.ChDishtype == "2")
                            {
                                // Type 2 is a fixed amount for each unit served, e.g. 3 ordered, 1
                                // returned and 2.5 each gives 5; any other dish type leaves
                                // commission at 0.
                                deduct = (d.NumNum - d.NumBack) * dish.NumDishDeduct.Value;
                            }
                            // A zero commission writes no log row.
                            if (deduct != 0)
                            {
                                inserLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , @impower , @operid , '{0}' , {1} , '品项销售员提成' , {2} ,'{3}','{4}')       ",
                                d.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), orderdish.IntFlowID, deduct, d.UUID, Guid.NewGuid().SequentialGUID());
                                commands.Add(inserLog, new DbParameter[] { TextParameter("@impower", EVMETOR.Core.Singleton<OperatorModel>.Instance.VchOperID), TextParameter("@operid", d.VchOperID) });
                            }
                        }
                    }
                    // The second batch runs only if at least one dish was found again or queued a
                    // row.
                    if (commands.Count > 0)
                    {
                        result = dataRepository.DatabaseHelper.ExecuteNonQuery(commands);
                    }
                }
                else
                {
                    // With no payment details, only the order, memos and warning updates run; no
                    // checkout rows, material deduction or per-dish logs are written.
                    dataRepository.DatabaseHelper.ExecuteNonQuery(commands);
                }
                // True is returned once both batches have been passed to ExecuteNonQuery; their
                // results are not checked, so only an exception yields false.
                return true;
            }
            catch (Exception ex)
            {
                // Every unexpected exception becomes msg and is logged with its stack before false
                // is returned.
                msg = ex.Message;
                Logger.WriteWCT3Log(msg, ex);
                return false;
            }
        }

        /// <summary>
        /// Every value becomes a string parameter: null turns into an empty string and anything
        /// else into its ToString text, so numbers and dates are sent as text.
        /// </summary>
        private static DbParameter TextParameter(string name, object value)
        {
            return new NpgsqlParameter(name, DbType.String) { Value = value == null ? string.Empty : value.ToString() };
        }
    }
}
