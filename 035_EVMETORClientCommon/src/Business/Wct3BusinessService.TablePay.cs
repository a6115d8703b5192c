/*
 * Saves an online-booked order together with its payment into the local database. The code builds
 * one dictionary of SQL statements (statement text as the key, parameters or null as the value)
 * and adds to it in a fixed order. The order is: cleanup of a temporary bill, member settlement
 * over the service proxy, opening the table for prepaid orders, offsetting dish ids, then rows for
 * the bill master, table, dishes, memos, stock and payment. Once payment details exist, that batch
 * is executed, the dictionary is cleared, and a second batch of dish log and material statements
 * is built from the rows just saved. The order and checkout models are changed in place along the
 * way, so callers see the final bill number, pay number and ids.
 */
using AutoMapper;
using Newtonsoft.Json;
using Npgsql;
using EVMETOR.Core;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Operator = EVMETOR.Core.Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>;

namespace EVMETOR.Client.Common.Business
{
    public partial class Wct3BusinessService
    {

        /// <summary>
        /// 线上预约保存订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="msg"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool SaveTableOrderForPay(OrderMasterModel order, CheckoutMasterModel checkout, ref string msg, string source = "")
        {
            // Any exception from the steps below reaches the outer catch, which copies its message
            // into msg and returns false. True is returned only after every batch that was reached
            // has executed.
            try
            {

                // The single repository is used both for the immediate queries below and for
                // executing the accumulated batch.
                var repository = new LocalRepository<UTogo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);

                CommonService comService = new CommonService();
                // Suit amounts are recalculated before the order is mapped to entities further
                // down, so the saved rows carry the recalculated values.
                comService.CalcSuitDetailAmt(order);// 重新计算套餐数据

                // Keys are the SQL text itself, so two identical statements cannot both be added;
                // Dictionary.Add throws on a duplicate key, which is why repeated inserts are
                // padded further down.
                IDictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
                // A bill number beginning with "T" is renumbered by swapping the first character
                // for "B", e.g. "T0012" becomes "B0012". The checkout, the order, the first table,
                // its dishes and their memos are all given the new number so later rows agree.
                if (checkout.Billno.StartsWith("T"))
                {
                    var tmpBillno = checkout.Billno;
                    var newbillno = checkout.Billno;
                    newbillno = "B" + newbillno.Substring(1);

                    checkout.Billno = newbillno;
                    order.Billno = newbillno;
                    order.Billno = newbillno;
                    order.Tables[0].Billno = newbillno;
                    order.Tables[0].OrderDishes.ToList().ForEach(x =>
                    {
                        x.ChBillno = newbillno;
                        if (x.Memo != null)
                        {
                            x.Memo.ToList().ForEach(t => t.ChBillno = newbillno);
                        }
                    });
                    // These deletes use tmpBillno, captured before renaming, because
                    // checkout.Billno already holds the "B" number. Only the first table's number
                    // is used for the temporary table row.
                    sqlDic.Add(string.Format("delete from selrofen_u_tmp_table where ch_billno = '{0}' and ch_tableno = '{1}'", SqlText(tmpBillno), SqlText(order.Tables[0].TableNo)), null);
                    sqlDic.Add(string.Format("delete from selrofen_u_tmp_master where ch_billno = '{0}'", SqlText(tmpBillno)), null);
                    sqlDic.Add(string.Format("delete from selrofen_u_tmp_orderdish where ch_billno = '{0}'", SqlText(tmpBillno)), null);
                    sqlDic.Add(string.Format("delete from selrofen_u_tmp_orderdish_memo where ch_billno = '{0}'", SqlText(tmpBillno)), null);

                }


                var vipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                // Member settlement runs only when a member number is given. If the lookup returns
                // null, the block is skipped and the order is saved as a non-member order.
                if (!string.IsNullOrEmpty(checkout.MemberNo))
                {
                    try
                    {
                        var member = vipService.GetMemberByMemberno(checkout.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno); //根据卡号找到会员
                        if (member != null)
                        {
                            checkout.VipMember = member;
                            checkout.Hq = "Y";
                            // SaveMemberConsume receives the same msg by ref. On failure that
                            // message is logged first and then overwritten with the bill and
                            // member text returned to the caller.
                            var isConsume = Client.Common.Business.Wct3BusinessService.SaveMemberConsume(order, checkout, ref msg);

                            // Each detail memo is appended followed by "#", e.g. memos "A" and "B"
                            // give "…付款编号备注：A#B#".
                            var logStr = DateTime.Now.ToString("yyyy-MM-dd") + "，付款编号备注：";
                            checkout.Details.ToList().ForEach(p =>
                            {
                                logStr += p.Memo + "#";
                            });
                            Logger.WriteWCT3Log(logStr + " 线上处理结果：" + isConsume, null);

                            if (!isConsume)
                            {
                                Logger.WriteWCT3Log(msg, new Exception(String.Format("单号为：{0};会员{1}结算失败！", checkout.Billno, checkout.MemberNo)));
                                msg = String.Format("单号为：{0};会员{1}结算失败！", checkout.Billno, checkout.MemberNo);
                                return false;
                            }

                            //记录会员卡券 begin
                            var mCard = checkout.Details.Where(x => x.PayModeNo == "02" && x.StatusModel != null).ToList();
                            if (mCard != null && mCard.Count > 0)
                            {
                                mCard.ToList().ForEach(x =>
                                {
                                    if (x.StatusModel != null && x.StatusModel.PayModel != null)
                                    {
                                        x.PayModeNo = "Z3";
                                        x.PayMode = x.StatusModel.PayModel;
                                    }
                                });
                            }
                            //end
                        }
                    }
                    catch (Exception ex)
                    {
                        // Returning here happens before anything in sqlDic has executed, so the
                        // queued deletes and every other statement are discarded.
                        msg = String.Format("单号为：{0};会员{1}查询失败！", checkout.Billno, checkout.MemberNo);
                        Logger.WriteWCT3Log(msg, ex);
                        return false;
                    }

                }

                // Holds the memo read from an already occupied table's temporary row; it stays
                // empty unless the order is prepaid and the table already has a bill.
                var tmpmemo = "";
                // For prepaid orders the first table's base row is read by its number; if no row
                // is found, nothing is queued for the table.
                if (order.IsPrePay)
                {

                    //餐台没人用的时候
                    var list = repository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTable>(string.Format("select * from selrofen_bt_table where ch_tableno = '{0}'", SqlText(order.Tables[0].TableNo)), CommandType.Text);
                    if (list != null && list.Count > 0)
                    {
                        var diningTable = list[0];
                        // An empty Billno on the table row means the table is free. Its update is
                        // queued with this bill number, and new temporary table and temporary
                        // master rows are queued alongside it.
                        if (string.IsNullOrEmpty(diningTable.Billno))
                        {
                            diningTable.Opertime = DateTime.Now;
                            diningTable.Kind = "1";
                            diningTable.State = "N";
                            diningTable.Tableno = order.Tables[0].TableNo;
                            diningTable.Billno = checkout.Billno;
                            // The same SQL text from GetUpdateSql() both drives parameter building
                            // and serves as the dictionary key, so the two must match.
                            var mappingport = EntityMappingCollection.Mappings[typeof(DiningTable).FullName];
                            var dpport = repository.GetParametersFromEntity(diningTable, mappingport.GetUpdateSql());
                            sqlDic.Add(mappingport.GetUpdateSql(), dpport);

                            //插入表，selrofen_u_tmp_table 
                            var orderTempTable = new OrderTempTable();
                            orderTempTable.BillnoMemo = order.Tables[0].Memo;
                            orderTempTable.Person = order.Tables[0].Person;
                            orderTempTable.Upflag = "N";
                            orderTempTable.TableNo = order.Tables[0].TableNo;
                            orderTempTable.Workno = order.Tables[0].Workno;
                            orderTempTable.OperID = Operator.Instance.VchOperID;
                            orderTempTable.DtOperdate = DateTime.Now;
                            orderTempTable.Billno = checkout.Billno;
                            orderTempTable.State = "1";
                            // The temporary table row starts with a cost of 0 and the upload flag
                            // "N".
                            orderTempTable.Cost = 0;
                            orderTempTable.ChOrigin = order.Tables[0].ChOrigin;

                            var mappingtemptable = EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                            var dptemptable = repository.GetParametersFromEntity(orderTempTable, mappingtemptable.InsertSql);
                            sqlDic.Add(mappingtemptable.InsertSql, dptemptable);

                            //插入表，selrofen_u_tmp_master
                            var orderTempMaster = new OrderTempMaster();
                            orderTempMaster.Billno = checkout.Billno;
                            orderTempMaster.Bustype = checkout.Bustype;
                            orderTempMaster.Upflag = "N";
                            orderTempMaster.State = "1";
                            orderTempMaster.OperID = orderTempTable.OperID;
                            orderTempMaster.OperDate = orderTempTable.DtOperdate;
                            // Business is "1" when SaleMode equals "pos" in any letter case and
                            // "2" otherwise.
                            orderTempMaster.Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2";
                            orderTempMaster.Busmode = "1";
                            var mappingtempmast = EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                            var dptempttempmast = repository.GetParametersFromEntity(orderTempMaster, mappingtempmast.InsertSql);
                            sqlDic.Add(mappingtempmast.InsertSql, dptempttempmast);

                        }
                        else
                        {
                            // For a table that already has a bill, only memo and person count are
                            // updated, keyed by the first table's bill number. After a "T"
                            // renumbering, that number is already the "B" one.
                            sqlDic.Add(string.Format("update selrofen_u_tmp_table set billnomemo = '{0}',int_person = '{1}' where ch_billno = '{2}' and ch_tableno = '{3}'",
                            SqlText(order.Tables[0].BillnoMemo), SqlText(order.Tables[0].Person), SqlText(order.Tables[0].Billno), SqlText(order.Tables[0].TableNo)), null);
                            // This select runs immediately, while the queued update has not
                            // executed yet, so it reads the memo as currently stored.
                            string memoSql = $"select vch_memo from selrofen_u_tmp_table where ch_billno='{SqlText(order.Tables[0].Billno)}' and ch_tableno='{SqlText(order.Tables[0].TableNo)}'";
                            tmpmemo = repository.DatabaseHelper.ExecuteQueryAsSingle(memoSql, CommandType.Text).TryStr();
                        }
                    }
                }

                IList<OrderDishMemoModel> memoList = new List<OrderDishMemoModel>();
                // The offset for new dish ids is the larger maximum int_id found in the saved dish
                // table and the temporary dish table for this bill and table. An empty result
                // falls back to 0. Example: saved max 5, temporary max 8, so the offset is 8.
                var maxIntId = string.Format("select max(ifnull(int_id,0)) from selrofen_u_orderdish where trim(ch_billno)='{0}' and ch_tableno = '{1}' ", SqlText(order.Billno), SqlText(order.Tables[0].TableNo));
                if (!ClientConfig.Current.IsSqlite)
                {
                    // On non-SQLite databases ifnull is rewritten to COALESCE; the query text is
                    // lowercase, so the second Replace does the work.
                    maxIntId = maxIntId.Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
                }
                var result = repository.DatabaseHelper.ExecuteQueryAsSingle(maxIntId, CommandType.Text);
                var intMaxId = result.TryInt(0);

                maxIntId = string.Format("select max(ifnull(int_id,0)) from selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' and ch_tableno = '{1}' ", SqlText(order.Billno), SqlText(order.Tables[0].TableNo));
                if (!ClientConfig.Current.IsSqlite)
                {
                    maxIntId = maxIntId.Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
                }
                result = repository.DatabaseHelper.ExecuteQueryAsSingle(maxIntId, CommandType.Text);
                // Keeps the larger of the two maxima so new ids clear both tables.
                if (intMaxId < result.TryInt(0))
                {
                    intMaxId = result.TryInt(0);
                }

                // This single timestamp is reused by the discount and present log rows written
                // later.
                order.OperDate = DateTime.Now;
                // Every table in the order is stamped, but only the first table and its dishes are
                // mapped to rows below.
                foreach (var t in order.Tables)
                {
                    // A memo read from an occupied table overrides each table's own memo.
                    if (!string.IsNullOrEmpty(tmpmemo)) t.Memo = tmpmemo;
                    t.Billno = order.Billno;
                    t.State = "1";
                    t.PayNo = checkout.Payno;
                    t.Upflag = "N";
                    foreach (var s in t.OrderDishes)
                    {
                        s.ChBillno = order.Billno;
                        s.ChTableno = t.TableNo.Trim();
                        s.ChPayno = checkout.Payno;
                        // Shifting by the offset keeps new lines clear of existing ids, e.g.
                        // offset 8 turns IntId 1 into 9.
                        s.IntId = s.IntId + intMaxId;
                        // An empty source falls back to the fixed label; the checkout and its
                        // details get the same value later.
                        s.VchComputer = string.IsNullOrEmpty(source) ? "微餐厅3:WCT3" : source;
                        s.ChUpflag = "N";
                        s.ChSaveflag = "1";

                        //将Label备注转化为线上备注，方便单号一致
                        if (!string.IsNullOrEmpty(s.DishMemo))
                        {
                            OrderDishMemoModel orderDishMemo = new OrderDishMemoModel
                            {
                                ChBillno = order.Billno,
                                ChTableno = order.Tables[0].TableNo,
                                ChHand = "Y",
                                VchPrintMemo = s.DishMemo,
                                ChQtyflag = "N",
                                ChNo = "",
                                IntPmId = (s.Memo == null ? 0 : s.Memo.Count) + 1,
                                IntId = s.IntId,
                                NumNum = s.NumNum,
                                NumBack = s.NumBack,
                                NumPriceAdd = s.NumPriceAdd,
                                ChUpflag = "N",
                                ChMaterialflag = "N",
                                IsMemo = true
                            };
                            IList<OrderDishMemoModel> orderDishMemoList = new List<OrderDishMemoModel>();
                            orderDishMemoList.Add(orderDishMemo);
                            s.Memo = orderDishMemoList;
                        }
                        else
                        {
                            // Without label text, existing memo entries are pointed at the shifted
                            // IntId and the current bill and first table.
                            if (s.Memo != null)
                            {
                                foreach (var k in s.Memo)
                                {
                                    k.IntId = s.IntId;
                                    k.ChBillno = order.Billno;
                                    k.ChTableno = order.Tables[0].TableNo;
                                }
                            }
                        }

                        // Collects the memos of every dish on every table into one list for the
                        // memo inserts.
                        if (s.Memo != null)
                        {
                            memoList = memoList.Concat(s.Memo).ToList();
                        }
                    }
                }

                //******回写付款数据*************
                checkout.Billno = order.Billno;
                // The payment header takes its bill and business type from the order, with the
                // first table's number trimmed.
                checkout.Bustype = order.Bustype;
                checkout.Tableno = order.Tables[0].TableNo.Trim();

                // Each detail gets the pay number. With a member, CardRemain is the member's
                // Num_Amount plus checkout.Due, e.g. 200 and 50 give 250.
                foreach (var m in checkout.Details)
                {
                    m.Payno = checkout.Payno;
                    if (checkout.VipMember != null)//会员卡账上剩余
                        m.CardRemain = checkout.VipMember.Num_Amount + checkout.Due;
                }

                // AutoMapper turns the models into entities. The entity mapping, looked up by full
                // type name, supplies the insert and update SQL that parameters are built for.
                var orderModel = Mapper.Map<OrderMaster>(order);   //订单主表
                var orderTableModel = Mapper.Map<OrderTable>(order.Tables[0]);   //订单台表
                var entityMapping = EntityMappingCollection.Mappings[orderModel.GetType().FullName];  //订单主表
                var entityMappingTable = EntityMappingCollection.Mappings[orderTableModel.GetType().FullName];  //订单台表
                // A count of 0 for this bill means the master row is inserted; any other count
                // means it is updated. The table row below follows the same rule.
                object obj = repository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_master where ch_billno = '" + SqlText(order.Billno) + "'", CommandType.Text);
                if (obj.TryInt() == 0)   //保存支付时，订单主表数据不存在，插入
                {
                    var parframastervalue = repository.GetParametersFromEntity(orderModel, entityMapping.InsertSql);    //订单主表对应插入的参数
                    sqlDic.Add(entityMapping.InsertSql, parframastervalue);
                }
                else      //保存支付时，订单主表数据存在，更新
                {
                    var parframastervalue = repository.GetParametersFromEntity(orderModel, entityMapping.UpdateSql);  //订单主表对应更新的参数
                    sqlDic.Add(entityMapping.UpdateSql, parframastervalue);
                }
                object ojta = repository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_table where ch_billno = '" + SqlText(order.Billno) + "'", CommandType.Text);
                if (ojta.TryInt() == 0)   //保存支付时，订单台表数据不存在，插入
                {
                    var partablevalue = repository.GetParametersFromEntity(orderTableModel, entityMappingTable.InsertSql);    //订单台表对应插入的参数
                    sqlDic.Add(entityMappingTable.InsertSql, partablevalue);
                }
                else   //保存支付时，订单台表数据存在，更新
                {
                    var partablevalue = repository.GetParametersFromEntity(orderTableModel, entityMappingTable.UpdateSql);   //订单台表对应更新的参数
                    sqlDic.Add(entityMappingTable.UpdateSql, partablevalue);
                }

                // Only the first table's dishes are mapped. With no dishes, orderDishModel[0]
                // throws, and the outer catch returns false before anything executes.
                var orderDishModel = Mapper.Map<IList<OrderDish>>(order.Tables[0].OrderDishes);  //订单菜品信息
                var orderDishMemoModel = Mapper.Map<IList<OrderDishMemo>>(memoList);  //订单菜品备注信息
                var mapOrderDish = EntityMappingCollection.Mappings[(orderDishModel[0]).GetType().FullName];  //订单菜品信息
                // Each insert key is padded with one more leading space than the last. Three
                // dishes give keys with 0, 1 and 2 leading spaces, so Dictionary.Add accepts the
                // same SQL several times.
                var length = mapOrderDish.InsertSql.Length;
                foreach (var o in orderDishModel)   //保存到cybr_u_orderdish表
                {
                    var parOrderDishValue = repository.GetParametersFromEntity(o, mapOrderDish.InsertSql);
                    sqlDic.Add(mapOrderDish.InsertSql.PadLeft(length, ' '), parOrderDishValue);//拆分，插入
                    length++;
                }

                // Memo rows are queued only when at least one memo exists, since the mapping
                // lookup indexes the first element.
                if (orderDishMemoModel.Count > 0)
                {
                    var mapOrderDishMemo = EntityMappingCollection.Mappings[(orderDishMemoModel[0]).GetType().FullName];  //订单菜品备注信息
                    // Padding restarts from this statement's own length, because it is a different
                    // SQL text from the dish insert.
                    length = mapOrderDishMemo.InsertSql.Length;
                    foreach (var o in orderDishMemoModel)//保存到cybr_u_orderdish_memo表
                    {
                        var parOrderDishMemoValue = repository.GetParametersFromEntity(o, mapOrderDishMemo.InsertSql);
                        sqlDic.Add(mapOrderDishMemo.InsertSql.PadLeft(length, ' '), parOrderDishMemoValue);
                        length++;
                    }

                }

                #region 库存 、原料 更新

                // Stock handling is given the same sqlDic before it executes, so it runs with the
                // first batch.
                comService.UpdateDishWarn(true, order.Tables[0].OrderDishes, sqlDic);

                #endregion

                // Payment rows and dish logs are added only when there are payment details; with
                // none, the batch built so far is executed on its own.
                if (checkout != null && checkout.Details != null && checkout.Details.Count > 0)
                {
                    // Uses the same source fallback as the dish lines so payment rows and dishes
                    // carry the same label.
                    checkout.Computer = string.IsNullOrEmpty(source) ? "微餐厅3:WCT3" : source;
                    checkout.Details.ToList().ForEach(d =>
                    {
                        d.Computer = string.IsNullOrEmpty(source) ? "微餐厅3:WCT3" : source;
                    });

                    var checkoutmast = Mapper.Map<CheckoutMaster>(checkout);
                    var checkoutdetailsmodel = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);
                    var mcheckoutmast = EntityMappingCollection.Mappings[(checkoutmast).GetType().FullName];  //付款主表
                    // Indexing the first detail cannot fail here because Count > 0 was checked
                    // above.
                    var mcheckoutdetails = EntityMappingCollection.Mappings[(checkoutdetailsmodel[0]).GetType().FullName];  //付款明细
                    var parmcheckout = repository.GetParametersFromEntity(checkoutmast, mcheckoutmast.InsertSql);
                    sqlDic.Add(mcheckoutmast.InsertSql, parmcheckout);

                    // Padding for detail keys starts from this insert's own length, as for the
                    // dishes.
                    length = mcheckoutdetails.InsertSql.Length;
                    foreach (var p in checkoutdetailsmodel)
                    {
                        Logger.WriteScanOrderLog(DateTime.Now.ToString("yyyy-MM-dd") + ",付款编号备注：" + p.Memo);
                        var parmcheckoutdetails = repository.GetParametersFromEntity(p, mcheckoutdetails.InsertSql);
                        sqlDic.Add(mcheckoutdetails.InsertSql.PadLeft(length, ' '), parmcheckoutdetails); //保存到cybr_u_checkoutdetail表，拆分，插入
                        length++;
                    }

                    // Material quantities are handled with the same sqlDic, so they execute in the
                    // first batch.
                    comService.UpdateDishMaterialNum(true, order.Tables[0].OrderDishes, sqlDic);

                    // Runs everything queued so far: temporary cleanup, table opening, master,
                    // table, dishes, memos, stock and payment rows.
                    repository.DatabaseHelper.ExecuteNonQuery(sqlDic);  //执行sqlDic的sql

                    // Clearing makes the second batch hold only the material and log statements
                    // built below.
                    sqlDic.Clear();

                    #region  菜品操作日志

                    // Each dish is read back by UUID from the saved table so its stored IntFlowID
                    // can go into the material and log rows. That is why this loop runs only after
                    // the first batch. A later failure still returns false even though that batch
                    // has already run.
                    foreach (var dishmodel in order.Tables[0].OrderDishes)//操作日志表cybr_u_orderdish_log
                    {
                        // SingleOrDefault throws if more than one row has this UUID, which sends
                        // control to the outer catch.
                        var ordishdb = repository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>("select * from selrofen_u_orderdish where UUID = @UUID", CommandType.Text, new NpgsqlParameter("@UUID", dishmodel.UUID)
                        {
                            Size = 32,
                            DbType = DbType.Guid
                        }).SingleOrDefault();
                        // A dish with no saved row gets no material update and no log rows.
                        if (ordishdb is null)
                        {
                            continue;
                        }
                        else
                        {
                            // Material rows for this dish are flagged for upload again and linked
                            // to its saved flow id.
                            sqlDic.Add(string.Format("update t_st_orderdish_material set ch_upflag = 'N', int_orderID={0} where UUID='{1}' ", ordishdb.IntFlowID, dishmodel.UUID), null);
                            var logStr = string.Empty;

                            //菜品品项不一致时 写入异常日志
                            var dishInfo = dishmodel.Dish;

                            if (dishInfo is null)
                            {
                                var service = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                                dishInfo = service.GetDishInfoByNo(dishmodel.ChDishno);

                                if (dishInfo is null) //服务端与本地没有对应的菜品信息  应该记录异常日志
                                {
                                    logStr = string.Format("Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , '{5}' , '{0}' , '{1}' , {6} , '线上线下品项不一致' , {2} ,'{3}','{4}')       ",
                                    SqlText(dishmodel.VchOperID), dishmodel.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), 0, dishmodel.UUID, Guid.NewGuid().SequentialGUID(), SqlText(Operator.Instance.VchOperID), ordishdb.IntFlowID);
                                    sqlDic.Add(logStr, null);
                                }

                            }
                            // Only the first matching branch writes a log row, in this order:
                            // present, consult code, member price, discount, allowance.
                            if (dishmodel.ChPresentflag.IsTrue())
                            {
                                logStr = string.Format("Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '3' , '{4}' , '{5}' , '{0}' , '{1}' , '{6}' , '' , '' , null ,'{2}' ,'{3}')   ",
                                SqlText(order.OperID), order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), dishmodel.UUID, Guid.NewGuid().SequentialGUID(), SqlText(dishmodel.vch_impower == null ? Operator.Instance.VchOperID : dishmodel.vch_impower), SqlText(dishmodel.vch_reason), ordishdb.IntFlowID);

                                sqlDic.Add(logStr, null);
                            }
                            else if (dishmodel.ChConsult != "0")
                            {
                                // Any consult code other than "E", "F", "G" or "Y" is logged as
                                // type "4" with the default name.
                                string type = "4";
                                string name = "定折";
                                if (dishmodel.ChConsult == "E")
                                {
                                    type = "E";
                                    name = "赠送券";
                                }
                                else if (dishmodel.ChConsult == "F")
                                {
                                    type = "F";
                                    name = "升级券";
                                }
                                else if (dishmodel.ChConsult == "G")
                                {
                                    type = "G";
                                    name = "菜品折让券";
                                }
                                else if (dishmodel.ChConsult == "Y")
                                {
                                    type = "Y";
                                    name = "折让券";
                                }
                                logStr = string.Format("Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '{6}' , '{4}' , '{5}' , '{0}' , '{1}' ,'{8}' , '{7}' , '' , null ,'{2}','{3}' )   ",
                                SqlText(order.OperID), order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), dishmodel.UUID, Guid.NewGuid().SequentialGUID(), SqlText(dishmodel.vch_impower == null ? Operator.Instance.VchOperID : dishmodel.vch_impower), SqlText(dishmodel.vch_reason), type, name, ordishdb.IntFlowID);

                                sqlDic.Add(logStr, null);
                            }
                            else if (checkout.VipMember != null && !dishmodel.NumPrice.Equals(0) && dishmodel.ChSuitflag != "Y" && dishmodel.IfMemberPrice)
                            {
                                VipMemberModel mod = checkout.VipMember;
                                string memo = string.Empty;
                                // A row is written only when Favourable is non-empty. A value
                                // other than "1", "2" or "3" still writes a row, with an empty
                                // memo.
                                if (!string.IsNullOrEmpty(mod.MType.Favourable))
                                {
                                    if (mod.MType.Favourable == "1")
                                    {
                                        memo += "会员特价";
                                        // Pricekind "1" appends ":会员价"; any other Pricekind is
                                        // appended as it stands, without a colon.
                                        if (mod.MType.Pricekind == "1")
                                        {
                                            memo += ":会员价";
                                        }
                                        else
                                        {
                                            memo += mod.MType.Pricekind;
                                        }
                                    }
                                    else if (mod.MType.Favourable == "2")
                                    {
                                        memo += "固定折扣:" + mod.MType.Discount.ToString() + "%";
                                    }
                                    else if (mod.MType.Favourable == "3")
                                    {
                                        memo += "方案折扣";
                                        if (!string.IsNullOrEmpty(mod.MType.Projectno))
                                        {
                                            // The project name comes from the local project table;
                                            // a null result leaves the memo as "方案折扣".
                                            object projectName = repository.DatabaseHelper.ExecuteQueryAsSingle("SELECT vch_projectname FROM selrofen_bt_project WHERE ch_projectno = '" + SqlText(mod.MType.Projectno) + "'", CommandType.Text);
                                            if (projectName != null)
                                            {
                                                memo += ":" + projectName.ToString();
                                            }
                                        }
                                    }
                                    logStr = string.Format("Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '2' , '会员' , '会员折扣' , '{0}' , '{1}' , 0 , '{2}' , '{3}' , 'Y','{4}','{5}' )   ",
                                    SqlText(order.OperID), order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(memo), SqlText(mod.Memberno), dishmodel.UUID, Guid.NewGuid().SequentialGUID());
                                    sqlDic.Add(logStr, null);
                                }
                            }
                            else if (dishmodel.IntDiscount != 100 && (!dishmodel.NumPrice.Equals(0)) && dishmodel.ChSuitflag != "Y")
                            {
                                logStr = string.Format("Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '2' , '{5}' , '{3}' , '{0}' , '{1}' , 0 , '{6}' , '' , null ,'{2}','{4}' )   ",
                                        SqlText(order.OperID), order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), dishmodel.UUID, SqlText(dishmodel.vch_reason), Guid.NewGuid().SequentialGUID(), SqlText(dishmodel.vch_impower == null ? Operator.Instance.VchOperID : dishmodel.vch_impower), SqlText(string.IsNullOrEmpty(dishmodel.ProjectName) ? "整单折扣:" + dishmodel.IntDiscount.ToString() : "方案折扣:" + dishmodel.ProjectName));

                                sqlDic.Add(logStr, null);
                            }
                            else if (dishmodel.ChAllowanceflag.IsTrue())
                            {
                                // ch_hqflag is 'Y' when the dish has a member number and 'N'
                                // otherwise; the memo holds "折让额:" plus the allowance amount.
                                logStr = string.Format("Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '9' , '{0}' , '{1}' , '{2}' , '{3}' , 0 , '{4}' , '{5}' , '{8}' ,'{6}','{7}' )  ",
                                        SqlText(dishmodel.vch_impower == null ? Operator.Instance.VchOperID : dishmodel.vch_impower), SqlText(dishmodel.vch_reason), SqlText(order.OperID), order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), "折让额:" + dishmodel.NumAllowance.ToString(), SqlText(dishmodel.VchMemberno), dishmodel.UUID, Guid.NewGuid().SequentialGUID(), (string.IsNullOrEmpty(dishmodel.VchMemberno) ? 'N' : 'Y'));

                                sqlDic.Add(logStr, null);
                            }
                            //添加销售员提成

                            if (dishInfo != null && dishInfo.ChDishflag.IsTrue())
                            {
                                decimal deductAmt;
                                deductAmt = 0;
                                // Type "1" multiplies IntDishDeduct/100 by the net quantity
                                // (NumNum − NumBack), the price and IntDiscount/100. Type "2"
                                // multiplies the net quantity by a fixed NumDishDeduct, e.g. 3
                                // ordered, 1 returned and 3 per unit give 6.
                                if (dishInfo.ChDishtype == "1")
                                {
                                    deductAmt = ((dishInfo.IntDishDeduct.Value / 100) * (dishmodel.NumNum - dishmodel.NumBack) * dishmodel.NumPrice) * ((decimal)dishmodel.IntDiscount / 100);
                                }
                                else if (dishInfo.ChDishtype == "2")
                                {
                                    deductAmt = (dishmodel.NumNum - dishmodel.NumBack) * dishInfo.NumDishDeduct.Value;
                                }
                                // Other dish types and zero results write no commission row.
                                if (deductAmt != 0)
                                {
                                    logStr = string.Format("Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , '{5}' , '{0}' , '{1}' , {6} , '品项销售员提成' , {2} ,'{3}','{4}')       ",
                                   SqlText(dishmodel.VchOperID), dishmodel.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), deductAmt, dishmodel.UUID, Guid.NewGuid().SequentialGUID(), SqlText(Operator.Instance.VchOperID), ordishdb.IntFlowID);
                                    sqlDic.Add(logStr, null);
                                }


                            }
                        }
                    }

                    #endregion

                    // The second batch runs only when at least one material or log statement was
                    // queued.
                    if (sqlDic.Count > 0)
                    {
                        repository.DatabaseHelper.ExecuteNonQuery(sqlDic);  //执行sqlDic的sql
                    }
                }
                else
                {
                    // Without payment details, the first batch runs on its own and no material or
                    // log statements are built.
                    repository.DatabaseHelper.ExecuteNonQuery(sqlDic);  //执行sqlDic的sql
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
                Logger.WriteWCT3Log(msg, e);
                return false;
            }
            return true;

        }

        /// <summary>
        /// 转义SQL字符串字面量中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Null stays null. Any other value is converted with ToString and its single quotes
            // are doubled, e.g. "O'Neil" becomes "O''Neil", so it fits inside a quoted SQL
            // literal.
            return value == null ? null : value.ToString().Replace("'", "''");
        }



    }
}
