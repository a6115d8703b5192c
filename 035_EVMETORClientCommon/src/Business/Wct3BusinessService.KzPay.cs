/*
 * Saves a table order at pre-checkout into a local database as batches of SQL statements, after
 * first settling any member consumption through a remote member service. SaveTableOrderForKZPay
 * collects statements in a dictionary keyed by SQL text and runs the first batch with a single
 * ExecuteNonQuery call. It then reads back the saved dish rows to build a second batch of material
 * and log rows. UpdateTogoInfo separately writes present and allowance amounts to a takeaway row
 * over a PostgreSQL connection, inside its own transaction. SqlLiteral doubles single quotes so
 * that values can be embedded in the SQL text both methods build.
 */
namespace EVMETOR.Client.Common.Business
{
    using AutoMapper;
    using Newtonsoft.Json;
    using Npgsql;
    using EVMETOR.Core;
    using EVMETOR.Core.Data.Mapping;
    using EVMETOR.Core.Utils;
    using EVMETOR.Middleware;
    using EVMETOR.Middleware.Data;
    using EVMETOR.Middleware.Entities.BaseData;
    using EVMETOR.Middleware.Entities.Pos;
    using EVMETOR.Middleware.Entities.Sys;
    using EVMETOR.Middleware.Entities.Vip;
    using EVMETOR.Middleware.Models;
    using EVMETOR.Middleware.Models.BaseData;
    using EVMETOR.Middleware.Models.Pos;
    using EVMETOR.Middleware.Models.Sys;
    using EVMETOR.Middleware.Models.Vip;
    using EVMETOR.Middleware.Services.BaseData;
    using EVMETOR.Middleware.Services.Pos;
    using EVMETOR.Middleware.Services.Sys;
    using EVMETOR.Middleware.Services.Vip;
    using EVMETOR.PGSQLServer;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Management;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Transactions;
    using System.Windows.Forms;
    using CommonUtls = EVMETOR.Core.Extensions;

    public partial class Wct3BusinessService
    {
        #region 2.0餐饮会员

        /// <summary>
        /// WCT3 营业结账生成暂结 对接会员下线
        /// </summary>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="isDeleteTemp">是否将上次新增的菜品日志，并且处理暂结菜品日志</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool SaveTableOrderForKZPay(OrderMasterModel order, CheckoutMasterModel checkout, bool isDeleteTemp, ref string msg)
        {
            // Any exception thrown below, other than those caught by the member block, is caught
            // at the end of this method, which puts the exception message in msg and returns
            // false.
            try
            {
                // Cleared at the start so a caller's stale text is not handed back.
                // SaveMemberConsume may still write into msg on the way.
                msg = string.Empty;
                // Logs the order and checkout as JSON before any field is changed, so the log
                // shows the input as received.
                Middleware.Logger.WriteWCT3Log(
                        JsonConvert.SerializeObject(order) + "---" +
                        JsonConvert.SerializeObject(checkout), null
                    );
                // This repository's DatabaseHelper runs every read below and both write batches.
                LocalRepository<UTogo> repository = new LocalRepository<UTogo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                // cSvs adjusts the order's suit amounts and receives the shared statement
                // dictionary so it can queue its stock and material statements into the same
                // batch.
                CommonService cSvs = new CommonService();
                #region 存放要执行的sql        
                //存放要执行的sql
                IDictionary<string, DbParameter[]> dicSqlParams = new Dictionary<string, DbParameter[]>();
                #endregion

                // Runs before the dishes are mapped to entities, so anything it changes on the
                // order is what gets written.
                cSvs.CalcSuitDetailAmt(order);
                #region 换单号 服务费这些始终是同一个单号
                // A bill number starting with "T" is renamed to start with "B" with the rest kept,
                // e.g. "T20001" becomes "B20001". Deletes of the temp rows stored under the old
                // number are then queued.
                if (checkout.Billno.StartsWith("T"))
                {
                    #region 置空暂结上次的
                    string oldbillno = checkout.Billno;
                    string newbillno = checkout.Billno;
                    newbillno = "B" + newbillno.Substring(1);

                    checkout.Billno = newbillno;
                    order.Billno = newbillno;
                    order.Billno = newbillno;
                    // Only the first table and its dishes and memos are renamed here; the loop
                    // further down restamps every table and dish from order.Billno.
                    order.Tables[0].Billno = newbillno;
                    order.Tables[0].OrderDishes.ToList().ForEach(x =>
                    {
                        x.ChBillno = newbillno;
                        if (x.Memo != null)
                        {
                            x.Memo.ToList().ForEach(t => t.ChBillno = newbillno);
                        }
                    });

                    // Queued, not run: the temp table, temp master, temp dish and temp memo rows
                    // of the old number are removed when the batch executes. All but the master
                    // delete are also limited to the first table's number.
                    dicSqlParams.Add(string.Format("delete from selrofen_u_tmp_table where ch_billno = '{0}' and ch_tableno = '{1}'", SqlLiteral(oldbillno), SqlLiteral(order.Tables[0].TableNo)), null);
                    dicSqlParams.Add(string.Format("delete from selrofen_u_tmp_master where ch_billno = '{0}'", SqlLiteral(oldbillno)), null);
                    dicSqlParams.Add(string.Format("delete from selrofen_u_tmp_orderdish where ch_billno = '{0}'  and ch_tableno = '{1}'", SqlLiteral(oldbillno), SqlLiteral(order.Tables[0].TableNo)), null);
                    dicSqlParams.Add(string.Format("delete from selrofen_u_tmp_orderdish_memo where ch_billno = '{0}'  and ch_tableno = '{1}'", SqlLiteral(oldbillno), SqlLiteral(order.Tables[0].TableNo)), null);
                    #endregion
                }
                else if (isDeleteTemp)
                {
                    #region 正常 已经为暂结
                    // Dictionary keys must be unique, so each dish delete puts i spaces between
                    // the shared base text and its condition. For example, the first dish gets
                    // none and the second gets one.
                    string sql = string.Format("delete from selrofen_u_tmp_orderdish where ch_billno = '{0}' and ch_tableno = '{1}' ", SqlLiteral(checkout.Billno), SqlLiteral(order.Tables[0].TableNo));
                    string sqlmemo = string.Format("delete from selrofen_u_tmp_orderdish_memo where ch_billno = '{0}' and ch_tableno = '{1}' ", SqlLiteral(checkout.Billno), SqlLiteral(order.Tables[0].TableNo));
                    int i = 0;
                    foreach (OrderDishModel dish in order.Tables[0].OrderDishes)
                    {
                        // Each delete removes the earlier temp row of one dish, matched by dish
                        // number and int_id, so those dishes can be inserted again without
                        // duplicates.
                        string deleteSql = sql + "".PadLeft(i, ' ') + string.Format(" and ch_dishno = '{0}' and int_id = {1} ", SqlLiteral(dish.ChDishno), dish.IntId);
                        dicSqlParams.Add(deleteSql, null);
                        i++;

                        if (dish.Memo != null && dish.Memo.Count > 0)
                        {
                            foreach (OrderDishMemoModel memo in dish.Memo)
                            {
                                // The memo condition uses only the dish's int_id, so a dish with
                                // three memos queues three identical deletes. Only the padding
                                // from the shared counter i tells their keys apart.
                                deleteSql = sqlmemo + "".PadLeft(i, ' ') + string.Format(" and int_id = {0}", dish.IntId);
                                dicSqlParams.Add(deleteSql, null);
                                i++;
                            }
                        }

                    }
                    #endregion
                }
                #endregion
                // The proxy is created even when there is no member number, but it is only called
                // inside the branch below.
                var vipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                // Member settlement runs before any local statement executes, so a failed
                // settlement returns false with nothing written locally. An unknown member, where
                // the lookup returns null, falls through and is saved as a non-member order.
                if (!string.IsNullOrEmpty(checkout.MemberNo))
                {
                    try
                    {
                        // Any exception in this block, including one from SaveMemberConsume, is
                        // reported with the lookup-failure message.
                        EVMETOR.Middleware.Models.Vip.VipMemberModel member = vipService.GetMemberByMemberno(checkout.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                        //会员消费
                        if (member != null)
                        {
                            checkout.VipMember = member;
                            checkout.Hq = "Y";
                            var res = SaveMemberConsume(order, checkout, ref msg);
                            // The log line holds the date, every payment detail's Memo joined with
                            // "#", and the settlement result.
                            string logStr = DateTime.Now.ToString("yyyy-MM-dd") + "，付款编号备注：";
                            checkout.Details.ToList().ForEach(p =>
                            {
                                logStr = logStr + p.Memo + "#";
                            });
                            logStr = logStr + " 线上处理结果：" + res.ToString();
                            Middleware.Logger.WriteWCT3Log(logStr, null);
                            if (!res)
                            {
                                // The message set by SaveMemberConsume is logged first, then msg
                                // is replaced by a generic failure text naming the bill and
                                // member.
                                Middleware.Logger.WriteWCT3Log(msg, new Exception(string.Format("单号为：{0};会员{1}结算失败！", checkout.Billno, checkout.MemberNo)));
                                msg = string.Format("单号为：{0};会员{1}结算失败！", checkout.Billno, checkout.MemberNo);
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        msg = string.Format("单号为：{0};会员{1}查询失败！", checkout.Billno, checkout.MemberNo);
                        Middleware.Logger.WriteWCT3Log(msg, ex);
                        return false;
                    }
                }

                #region 获取餐桌信息

                //提前赋值
                bool isOldtable = false;
                // Reads the dining table row of the first table. Both the pre-pay and the normal
                // branch take what they need from the first row.
                IList<DiningTable> tables = repository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTable>(
                    string.Format("select * from selrofen_bt_table where ch_tableno = '{0}'", SqlLiteral(order.Tables[0].TableNo)),
                    CommandType.Text, new DbParameter[0]);
                // Pre-pay opens or refreshes the table's temp records. The other branch releases
                // the table and removes its temp records.
                if (order.IsPrePay)
                {
                    //先查看有没有本桌子暂结记录
                    if (tables != null && tables.Count > 0)
                    {
                        #region 原先has_table
                        DiningTable table = tables[0];
                        // An empty bill number on the table means it holds no pre-checkout yet.
                        // The table is then marked with kind "1", state "N" and this bill, and new
                        // temp table and temp master rows are queued.
                        if (string.IsNullOrEmpty(table.Billno))
                        {
                            table.Opertime = DateTime.Now;
                            table.Kind = "1";
                            table.State = "N";
                            table.Tableno = order.Tables[0].TableNo;
                            table.Billno = checkout.Billno;
                            // Mappings are looked up by the entity type's full name;
                            // GetParametersFromEntity fills the parameters that the given SQL
                            // needs from the entity.
                            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(DiningTable).FullName];
                            DbParameter[] parameters = repository.GetParametersFromEntity(table, mapping.GetUpdateSql());
                            dicSqlParams.Add(mapping.GetUpdateSql(), parameters);


                            OrderTempTable tempTable = new OrderTempTable();
                            tempTable.Memo = order.Tables[0].Memo;
                            tempTable.Person = order.Tables[0].Person;
                            tempTable.Upflag = "N";
                            tempTable.TableNo = order.Tables[0].TableNo;
                            tempTable.Workno = order.Tables[0].Workno;
                            tempTable.OperID = Singleton<OperatorModel>.Instance.VchOperID;
                            tempTable.DtOperdate = DateTime.Now;
                            tempTable.Billno = checkout.Billno;
                            tempTable.State = "1";
                            // A new temp table row starts with a cost of zero.
                            tempTable.Cost = 0M;
                            tempTable.ChOrigin = order.Tables[0].ChOrigin;
                            EntityMapping tableTempMapping = EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                            DbParameter[] tableTempMappingPara = repository.GetParametersFromEntity(tempTable, tableTempMapping.InsertSql);
                            dicSqlParams.Add(tableTempMapping.InsertSql, tableTempMappingPara);

                            OrderTempMaster tempMaster = new OrderTempMaster();
                            tempMaster.Billno = checkout.Billno;
                            tempMaster.Bustype = checkout.Bustype;
                            tempMaster.Upflag = "N";
                            tempMaster.State = "1";
                            tempMaster.OperID = tempTable.OperID;
                            tempMaster.OperDate = tempTable.DtOperdate;
                            // Business becomes "1" when SaleMode equals "pos" ignoring case, and
                            // "2" for any other mode.
                            tempMaster.Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2";
                            tempMaster.Busmode = "1";
                            EntityMapping tempMasterMapping =
                                EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                            DbParameter[] tempMasterParams =
                                repository.GetParametersFromEntity(tempMaster, tempMasterMapping.InsertSql);
                            dicSqlParams.Add(tempMasterMapping.InsertSql, tempMasterParams);
                        }
                        else
                        {
                            // Both updates refresh memo and person count, doubling quotes in the
                            // memo and treating a null memo as empty. With isDeleteTemp the cost
                            // is also reset to zero.
                            if (isDeleteTemp)
                            {
                                dicSqlParams.Add(
                                    string.Format("update selrofen_u_tmp_table set vch_memo = '{0}',int_person = '{1}',num_cost= 0 where ch_billno = '{2}' and ch_tableno = '{3}'",
                                    (order.Tables[0].Memo ?? string.Empty).Replace("'", "''"), SqlLiteral(order.Tables[0].Person), SqlLiteral(order.Billno), SqlLiteral(order.Tables[0].TableNo)), null);
                            }
                            else
                            {
                                dicSqlParams.Add(
                                    string.Format("update selrofen_u_tmp_table set vch_memo = '{0}',int_person = '{1}' where ch_billno = '{2}' and ch_tableno = '{3}'",
                                    (order.Tables[0].Memo ?? string.Empty).Replace("'", "''"), SqlLiteral(order.Tables[0].Person), SqlLiteral(order.Billno), SqlLiteral(order.Tables[0].TableNo)), null);
                            }

                            isOldtable = true;
                        }
                        #endregion
                    }
                }
                else
                {
                    // Normal checkout path: the table is freed and its temp rows are deleted
                    // instead of written.
                    Middleware.Logger.WriteWCT3Log("bu暂结的时候 重置餐桌状态" + JsonConvert.SerializeObject(tables), null);
                    bool isAllTable = true;
                    // The temp master row is only deleted when the bill's temp table rows match
                    // the order's table count. For example, if the bill has 2 temp table rows but
                    // the order carries 1 table, isAllTable is false and the master is kept.
                    var tableCount = repository.DatabaseHelper.ExecuteQueryAsSingle("select count(*) from selrofen_u_tmp_table where ch_billno = '" + SqlLiteral(order.Billno) + "'", CommandType.Text, null);
                    if (tableCount.TryInt() != order.Tables.Count)
                    {
                        isAllTable = false;
                    }

                    string updateSql = string.Empty;
                    if (tables != null && tables.Count > 0)
                    {
                        #region 如果是预点单检查有没有桌号是不是已经重置或者服务员是否打开餐桌
                        DiningTable table = tables[0];
                        // The table is only released when its Wayno is empty or blank. The update
                        // also requires the row to still carry this bill, so a table taken over by
                        // another bill is left alone.
                        if (string.IsNullOrEmpty((table.Wayno ?? "").Trim()))
                        {
                            // PadLeft(0) adds no characters, so the statement text is exactly as
                            // written.
                            updateSql = string.Format("".PadLeft(0, ' ') + @"UPDATE selrofen_bt_table SET ch_billno = NULL ,ch_kind = '0', vch_BanquetTypeNo = '' WHERE ch_tableno = '{0}' and ch_billno = '{1}'",
                                SqlLiteral(table.Tableno.Trim()), SqlLiteral(table.Billno));
                            dicSqlParams.Add(updateSql, null);
                        }
                        // The temp table row for the table's current bill is deleted whatever the
                        // Wayno.
                        updateSql = string.Format("".PadLeft(0, ' ') + @"DELETE FROM selrofen_u_tmp_table WHERE ch_tableno = '{0}' AND ch_billno = '{1}'",
                                SqlLiteral(table.Tableno.Trim()), SqlLiteral(table.Billno));
                        dicSqlParams.Add(updateSql, null);
                        #endregion
                        if (isAllTable)
                        {
                            // Uses the bill number read from the table row, not order.Billno.
                            updateSql = string.Format("".PadLeft(0, ' ') + @"DELETE FROM selrofen_u_tmp_master WHERE ch_billno = '{0}'", SqlLiteral(table.Billno));
                            dicSqlParams.Add(updateSql, null);
                        }
                    }


                }


                #endregion

                #region 已点菜品


                // Collects the memos of every dish on every table so they can be mapped and
                // inserted together below.
                List<OrderDishMemoModel> memos = new List<OrderDishMemoModel>();
                Middleware.Logger.WriteWCT3Log("所有做法", null);
                // Highest int_id of dishes already saved for this bill and first table. The stored
                // bill number is trimmed before it is compared.
                string maxIntId = string.Format(
                    "select max(ifnull(int_id,0)) from selrofen_u_orderdish where trim(ch_billno)='{0}' and ch_tableno = '{1}' ",
                    SqlLiteral(order.Billno), SqlLiteral(order.Tables[0].TableNo));
                // Non-SQLite engines get the standard COALESCE in place of SQLite's ifnull.
                if (!ClientConfig.Current.IsSqlite)
                {
                    maxIntId = maxIntId.Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
                }

                var cache = repository.DatabaseHelper.ExecuteQueryAsSingle(maxIntId, CommandType.Text, new DbParameter[0]);
                // TryInt is given 0 as its fallback, so a bill with no saved dishes starts from 0.
                int max = cache.TryInt(0);
                //中间还有一个暂结的订单
                maxIntId = string.Format(
                    "select max(ifnull(int_id,0)) from selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' and ch_tableno = '{1}' ",
                    SqlLiteral(order.Billno), SqlLiteral(order.Tables[0].TableNo));
                if (!ClientConfig.Current.IsSqlite)
                {
                    maxIntId = maxIntId.Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
                }

                cache = repository.DatabaseHelper.ExecuteQueryAsSingle(maxIntId, CommandType.Text, new DbParameter[0]);

                // Keeps the larger of the saved and temp maxima. For example, 5 saved and 8 in
                // temp gives 8.
                if (max < cache.TryInt(0))
                {
                    max = cache.TryInt(0);
                }
                Middleware.Logger.WriteWCT3Log("获取暂结的最大菜品序号", null);
                // This timestamp is also written into the present and discount log rows built
                // after the first batch.
                order.OperDate = DateTime.Now;
                // Every table and dish is stamped with the bill number, payment number and upload
                // flag "N". Dishes also get save flag "1" and this computer's name.
                foreach (OrderTableModel table in order.Tables)
                {
                    table.Billno = order.Billno;
                    table.State = "1";
                    table.PayNo = checkout.Payno;
                    table.Upflag = "N";

                    foreach (OrderDishModel dish in table.OrderDishes)
                    {
                        dish.ChBillno = order.Billno;
                        dish.ChTableno = table.TableNo.Trim();
                        dish.ChPayno = checkout.Payno;
                        dish.VchComputer = Computer.Instance.ComputerName;
                        dish.ChUpflag = "N";
                        //1暂结2结算
                        dish.ChSaveflag = "1";
                        // A free-text DishMemo replaces the dish's memo list with a single
                        // hand-entered memo. IntPmId is the old count plus one, so 2 existing
                        // memos give IntPmId 3 and those two are dropped. Reading dish.Memo.Count
                        // here requires Memo to be non-null.
                        if (!string.IsNullOrEmpty(dish.DishMemo))
                        {
                            OrderDishMemoModel memo = new OrderDishMemoModel
                            {
                                ChBillno = order.Billno,
                                ChTableno = order.Tables[0].TableNo,
                                ChHand = "Y",
                                VchPrintMemo = dish.DishMemo,
                                ChQtyflag = "N",
                                ChNo = "",
                                IntPmId = (dish.Memo.Count + 1),
                                IntId = dish.IntId,
                                NumNum = dish.NumNum,
                                NumBack = dish.NumBack,
                                NumPriceAdd = dish.NumPriceAdd,
                                ChUpflag = "N",
                                ChMaterialflag = "N",
                                IsMemo = true
                            };
                            IList<OrderDishMemoModel> memoAdd = new List<OrderDishMemoModel>();
                            memoAdd.Add(memo);
                            dish.Memo = memoAdd;
                        }
                        else
                        {
                            // Without free text, each existing memo is linked to the dish's
                            // int_id, the bill and the first table's number.
                            if (dish.Memo != null)
                            {
                                foreach (OrderDishMemoModel memo in dish.Memo)
                                {
                                    memo.IntId = dish.IntId;
                                    memo.ChBillno = order.Billno;
                                    memo.ChTableno = order.Tables[0].TableNo;
                                }
                            }
                        }

                        // A dish with no memo list adds no memos.
                        memos = memos.Concat(dish.Memo ?? new List<OrderDishMemoModel>()).ToList();
                    }
                }

                // The checkout takes the order's bill number and business type and the trimmed
                // first table number, so both record sets share one key.
                checkout.Billno = order.Billno;
                checkout.Bustype = order.Bustype;
                checkout.Tableno = order.Tables[0].TableNo.Trim();
                foreach (CheckoutDetailModel detail in checkout.Details)
                {
                    detail.Payno = checkout.Payno;
                    // CardRemain is only set when a member was found above; it is the member's
                    // Num_Amount plus the checkout's Due.
                    if (checkout.VipMember != null) detail.CardRemain = checkout.VipMember.Num_Amount + checkout.Due;
                }

                #endregion


                #region 订单主体
                Middleware.Logger.WriteWCT3Log("结账开始订单主体,餐桌主体", null);
                // Only the first table is mapped to a table entity, so only that table gets a
                // table row.
                OrderMaster entity = Mapper.Map<OrderMaster>(order);
                OrderTable entityTable = Mapper.Map<OrderTable>(order.Tables[0]);
                EntityMapping mapping2 = EntityMappingCollection.Mappings[entity.GetType().FullName];
                EntityMapping mappingTable = EntityMappingCollection.Mappings[entityTable.GetType().FullName];
                // Whether the master row is inserted or updated depends on whether any row with
                // this bill number already exists.
                var masterCount = repository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_master where ch_billno = '" + SqlLiteral(order.Billno) + "'", CommandType.Text, null);
                if (masterCount.TryInt() == 0)
                {
                    DbParameter[] parameters2 = repository.GetParametersFromEntity(entity, mapping2.InsertSql);
                    dicSqlParams.Add(mapping2.InsertSql, parameters2);
                }
                else
                {
                    DbParameter[] parameters2 = repository.GetParametersFromEntity(entity, mapping2.UpdateSql);
                    dicSqlParams.Add(mapping2.UpdateSql, parameters2);
                }

                // The table row is chosen the same way, counted by bill number only.
                var tableCount1 = repository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_table where ch_billno = '" + SqlLiteral(order.Billno) + "'", CommandType.Text, null);
                if (tableCount1.TryInt() == 0)
                {
                    DbParameter[] parameters = repository.GetParametersFromEntity(entityTable, mappingTable.InsertSql);
                    dicSqlParams.Add(mappingTable.InsertSql, parameters);
                }
                else
                {
                    DbParameter[] parameters = repository.GetParametersFromEntity(entityTable, mappingTable.UpdateSql);
                    dicSqlParams.Add(mappingTable.UpdateSql, parameters);
                }




                // dishes[0] requires the first table to hold at least one dish. An empty list
                // throws, and the outer catch returns false with the exception message.
                IList<OrderDish> dishes = Mapper.Map<IList<OrderDish>>(order.Tables[0].OrderDishes);
                IList<OrderDishMemo> memo2 = Mapper.Map<IList<OrderDishMemo>>(memos);
                EntityMapping mapping3 = EntityMappingCollection.Mappings[dishes[0].GetType().FullName];
                // Every dish uses the same insert text, so keys are padded to a width that grows
                // by one each time. For example, with a 200-character insert the keys are 200,
                // 201, 202 characters long.
                int int_index = mapping3.InsertSql.Length;
                foreach (OrderDish dish in dishes)
                {
                    DbParameter[] parameters = repository.GetParametersFromEntity(dish, mapping3.InsertSql);
                    dicSqlParams.Add(mapping3.InsertSql.PadLeft(int_index, ' '), parameters);
                    int_index++;
                }

                // Memo inserts are only queued when at least one memo exists, because the mapping
                // is looked up from the first memo.
                if (memo2.Count > 0)
                {
                    EntityMapping mapping4 = EntityMappingCollection.Mappings[memo2[0].GetType().FullName];
                    int_index = mapping4.InsertSql.Length;
                    foreach (OrderDishMemo memo in memo2)
                    {
                        DbParameter[] parameters = repository.GetParametersFromEntity(memo, mapping4.InsertSql);
                        dicSqlParams.Add(mapping4.InsertSql.PadLeft(int_index, ' '), parameters);
                        int_index++;
                    }
                }

                #endregion

                #region 沽清处理
                Middleware.Logger.WriteWCT3Log("结账开始沽清处理", null);
                // Passing true and the shared dictionary lets the stock handling be written in the
                // same batch as the order.
                cSvs.UpdateDishWarn(true, order.Tables[0].OrderDishes, dicSqlParams);
                #endregion

                #region 结账主表
                // Without payment details the deletes, dishes and master queued above are written
                // on their own.
                if (checkout != null && checkout.Details != null && checkout.Details.Count > 0)
                {
                    // details[0] is safe here because the condition above requires at least one
                    // payment detail.
                    CheckoutMaster master = Mapper.Map<CheckoutMaster>(checkout);
                    IList<CheckoutDetail> details = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);
                    EntityMapping mapping5 = EntityMappingCollection.Mappings[master.GetType().FullName];
                    EntityMapping mapping6 = EntityMappingCollection.Mappings[details[0].GetType().FullName];

                    DbParameter[] parameters = repository.GetParametersFromEntity(master, mapping5.InsertSql);
                    dicSqlParams.Add(mapping5.InsertSql, parameters);
                    int_index = mapping6.InsertSql.Length;

                    foreach (CheckoutDetail detail in details)
                    {
                        // Each payment detail's memo goes to the scan order log before its insert
                        // is queued.
                        Middleware.Logger.WriteScanOrderLog(DateTime.Now.ToString("yyyy-MM-dd") + ",付款编号备注：" + detail.Memo);
                        DbParameter[] parameters2 = repository.GetParametersFromEntity(detail, mapping6.InsertSql);
                        dicSqlParams.Add(mapping6.InsertSql.PadLeft(int_index, ' '), parameters2);
                        int_index++;
                    }
                #endregion


                    bool flag;

                    #region 料理沽清
                    // Material quantity statements are queued last, so they run in the same
                    // ExecuteNonQuery call as everything above.
                    cSvs.UpdateDishMaterialNum(true, order.Tables[0].OrderDishes, dicSqlParams);
                    #endregion

                    // The whole first batch goes to one ExecuteNonQuery call; a false result ends
                    // the method with a save-failure message.
                    flag = repository.DatabaseHelper.ExecuteNonQuery(dicSqlParams);
                    if (!flag)
                    {
                        msg = string.Format("单号为：{0};保存失败！", checkout.Billno);
                        Middleware.Logger.WriteWCT3Log(msg, null);
                        return false;
                    }
                    // The dictionary is emptied and reused for the second batch, which needs the
                    // rows just written.
                    dicSqlParams.Clear();

                    #region 订单服务端处理下线后的操作日志、菜品成本
                    foreach (var item in order.Tables[0].OrderDishes)
                    {
                        // Reads each dish back by UUID to get the IntFlowID the database gave it.
                        // A dish that cannot be found gets no material or log rows.
                        OrderDish dishItem = repository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>("select * from selrofen_u_orderdish where UUID = @UUID", CommandType.Text, new NpgsqlParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid }).SingleOrDefault();
                        if (dishItem == null)
                        {
                            continue;
                        }

                        // The dish's material rows are flagged for upload again and linked to its
                        // flow id.
                        dicSqlParams.Add(string.Format("update t_st_orderdish_material set ch_upflag = 'N', int_orderID={0} where UUID='{1}' ", dishItem.IntFlowID, SqlLiteral(item.UUID)), null);

                        #region 日志相关
                        string sqlLog = string.Empty;
                        // When the dish carries no dish model, it is fetched from the server by
                        // dish number. If none is found there, a log row of type "-1" with amount
                        // 0 is queued.
                        EVMETOR.Middleware.Models.BaseData.DishModel dishModel = item.Dish;
                        if (dishModel == null)
                        {
                            #region 重新获取菜品
                            var res = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                            dishModel = res.GetDishInfoByNo(item.ChDishno);
                            if (dishModel == null)
                            {
                                sqlLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , '{5}' , '{0}' , '{1}' , {6} , '线上线下品项不一致' , {2} ,'{3}','{4}')       "
                                                , SqlLiteral(item.VchOperID), item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), 0, SqlLiteral(item.UUID), CommonUtls.SequentialGUID(Guid.NewGuid()), SqlLiteral(Singleton<OperatorModel>.Instance.VchOperID), dishItem.IntFlowID);
                                dicSqlParams.Add(sqlLog, null);
                            }
                            #endregion
                        }


                        // A presented dish gets log type "3". The authorizer is vch_impower, or
                        // the current operator when that is null.
                        if (item.ChPresentflag.IsTrue())
                        {
                            sqlLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '3' , '{4}' , '{5}' , '{0}' , '{1}' , '{6}' , '' , '' , null ,'{2}' ,'{3}')   "
                                , SqlLiteral(order.OperID), order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), SqlLiteral(item.UUID), CommonUtls.SequentialGUID(Guid.NewGuid()), SqlLiteral(item.vch_impower == null ? Singleton<OperatorModel>.Instance.VchOperID : item.vch_impower), (item.vch_reason ?? string.Empty).Replace("'", "''"), dishItem.IntFlowID);
                            dicSqlParams.Add(sqlLog, null);
                        }
                        else if (item.ChConsult != "0")
                        {
                            // Every ChConsult value other than "0" logs a discount. E, F, G and Y
                            // keep their own code and text, and any other value, null included,
                            // logs type "4".
                            string type = "4";
                            string memo = "定折";
                            if (item.ChConsult == "E")
                            {
                                type = "E";
                                memo = "赠送券";
                            }
                            else if (item.ChConsult == "F")
                            {
                                type = "F";
                                memo = "升级券";
                            }
                            else if (item.ChConsult == "G")
                            {
                                type = "G";
                                memo = "菜品折让券";
                            }
                            else if (item.ChConsult == "Y")
                            {
                                type = "Y";
                                memo = "折让券";
                            }

                            sqlLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '{6}' , '{4}' , '{5}' , '{0}' , '{1}' , '{8}' , '{7}' , '' , null ,'{2}','{3}' )   ", SqlLiteral(order.OperID), order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), SqlLiteral(item.UUID), CommonUtls.SequentialGUID(Guid.NewGuid()), SqlLiteral(item.vch_impower == null ? Singleton<OperatorModel>.Instance.VchOperID : item.vch_impower), (item.vch_reason ?? string.Empty).Replace("'", "''"), type, memo, dishItem.IntFlowID);
                            dicSqlParams.Add(sqlLog, null);
                        }
                        #endregion

                        #region 销售员提成
                        Middleware.Logger.WriteWCT3Log("结账开始999999", null);
                        // Commission needs a dish model whose ChDishflag is true. Type "1" scales
                        // a percentage by net quantity, price and discount. Type "2" is a fixed
                        // amount per net unit: 3 ordered, 1 returned and 1.5 per unit gives 3.
                        // Both read .Value, so their deduct field must be set.
                        if (dishModel != null && dishModel.ChDishflag.IsTrue())
                        {
                            decimal commonAmt = 0;
                            if (dishModel.ChDishtype == "1")
                            {
                                commonAmt = (((dishModel.IntDishDeduct.Value / 100) * (item.NumNum - item.NumBack)) * item.NumPrice) * ((decimal)item.IntDiscount / 100);
                            }
                            else if (dishModel.ChDishtype == "2")
                            {
                                commonAmt = (item.NumNum - item.NumBack) * dishModel.NumDishDeduct.Value;
                            }

                            // A zero commission, including any dish type other than "1" or "2",
                            // writes no log row.
                            if (commonAmt != 0)
                            {
                                sqlLog = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , '{5}' , '{0}' , '{1}' , {6} , '品项销售员提成' , {2} ,'{3}','{4}')       "
                                                    , SqlLiteral(item.VchOperID), item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), commonAmt, SqlLiteral(item.UUID), CommonUtls.SequentialGUID(Guid.NewGuid()), SqlLiteral(Singleton<OperatorModel>.Instance.VchOperID), dishItem.IntFlowID);
                                dicSqlParams.Add(sqlLog, null);
                            }
                        }
                        #endregion
                    }

                    // The second batch only runs when anything was queued. Its result goes into
                    // flag, and the method goes on to return true either way.
                    if (dicSqlParams.Count > 0)
                    {
                        flag = repository.DatabaseHelper.ExecuteNonQuery(dicSqlParams);
                    }
                    #endregion
                }
                else if (!repository.DatabaseHelper.ExecuteNonQuery(dicSqlParams))
                {
                    // With no payment details, only the order, table, dish and stock statements
                    // queued above are executed.
                    msg = string.Format("单号为：{0};保存失败！", checkout.Billno);
                    Middleware.Logger.WriteWCT3Log(msg, null);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the save with its message in msg and false returned.
                msg = ex.Message;
                Middleware.Logger.WriteWCT3Log(msg, ex);
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Writes the checkout's present and allowance amounts onto the takeaway row of its bill in
        /// one transaction. On an exception it logs, aborts the transaction and returns normally,
        /// so the caller receives no error.
        /// </summary>
        public static void UpdateTogoInfo(CheckoutMasterModel checkout)
        {
            using (var dbhelper = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    dbhelper.BeginTransaction();
                    string sql = $" update selrofen_u_togo set num_present = {checkout.Present}, num_allowance = {checkout.Allowance} where ch_billno = '{SqlLiteral(checkout.Billno)}' ";
                    dbhelper.Execute(sql, CommandType.Text, null);
                    dbhelper.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    Middleware.Logger.WriteWCT3Log("UpdateTogoInfo：更新Togo表赠送金额和折让金额 失败：" + ex.ToString(), null);
                    dbhelper.AbortTransaction();
                    return;
                }
            }
        }

        /// <summary>
        /// Returns an empty string for null; otherwise it converts the value to text and doubles
        /// each single quote, e.g. it's becomes it''s, so the value stays inside a quoted SQL
        /// literal.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value).Replace("'", "''");
        }
    }
}
