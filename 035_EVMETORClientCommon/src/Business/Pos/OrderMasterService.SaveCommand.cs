/*
 * Builds the full set of SQL commands that save a checked-out order: an optional takeaway
 * supplement row, the order master, tables, dishes with their kitchen print flags, dish memos, the
 * checkout master and details, gift-card reversals, stock updates and per-dish operation logs.
 * Every command goes into the caller's cmdDic, keyed by SQL text, with parameters or with null for
 * literal SQL. Repeated statements get distinct keys by padding them with spaces, and each log
 * insert differs through a fresh sequential GUID. Only the existence checks and the project-name
 * lookup query the database during preparation, to choose between insert and update or to fill a
 * memo. Models are mapped to entities with AutoMapper, and each entity's insert or update SQL
 * comes from EntityMappingCollection, keyed by the entity's full type name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Client.Common.Business.BaseData;

using AutoMapper;


namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderMasterService : IOrderMasterService
    {
        #region 私有方法
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal built with
        /// string.Format, e.g. it's becomes it''s. Null comes back as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Only fills cmdDic and executes none of the queued commands. order must have at least one
        /// table, and checkout must be non-null with at least one detail. cmdDic must not already
        /// hold any of these keys, because IDictionary.Add throws on a duplicate key. retPayNo is
        /// the pay number of the checkout being reversed, and isReturnOrder switches the dish logs
        /// to the return path.
        /// </summary>
        private void PrepareSaveCommand(bool isReturnOrder, string retPayNo, OrderMasterModel order, CheckoutMasterModel checkout, IList<OrderDishMemoModel> memos, IList<OrderDishLogModel> logs, IDictionary<string, DbParameter[]> cmdDic)
        {
            // Any checkout carrying a non-blank MemberNo gets Hq set to "Y". A blank or whitespace
            // MemberNo leaves Hq as it was.
            if (checkout != null) if (!String.IsNullOrWhiteSpace(checkout.MemberNo)) checkout.Hq = "Y";
            //桌台补单
            if (order.IsWMAdditionalSelected)
            {
                // Busmode and Business are forced to "3" before the order is mapped to its entity
                // below, so the saved master carries these values.
                order.Busmode = "3";
                order.Business = "3";
                UTogoModel togo = null;

                //两个员工，一个是下单人，一个是外卖配送人员
                togo = new UTogoModel();
                // The takeaway row copies its amounts and pay number from the checkout, marks
                // itself paid with a fixed origin, and stores TogoOperID as the second staff
                // member.
                togo.VchOperID = Singleton<OperatorModel>.Instance.VchOperID;
                togo.DtOrderDate = DateTime.Now;
                togo.ChBillno = order.Billno;
                togo.NumCost = checkout.Cost;
                togo.NumPresent = checkout.Present;
                togo.Allowance = checkout.Allowance;
                togo.NumBlotout = checkout.Wipe;
                togo.ReceivableAmt = checkout.Due;
                togo.NumDiscount = checkout.Discount;
                togo.ChPayflag = "Y";
                togo.ChPayno = checkout.Payno;
                togo.ChOrigin = "XX";
                togo.VchPerson = string.Empty;
                togo.VchAddress = "外卖补单";
                togo.VchTogoOperID = order.TogoOperID;
                if (togo != null)
                {
                    // The model is mapped to its entity. The entity's insert SQL is found by full
                    // type name and serves both to build the parameters and as the dictionary key.
                    var entity = Mapper.Map<UTogo>(togo);
                    var entityMapping = EntityMappingCollection.Mappings[entity.GetType().FullName];
                    var togoCommandParameters = _masterRepository.GetParametersFromEntity(entity, entityMapping.InsertSql);
                    cmdDic.Add(entityMapping.InsertSql, togoCommandParameters);
                }
            }


            OrderMaster orderMaster = Mapper.Map<OrderMaster>(order);
            // Only the first table is mapped here, so order.Tables must hold at least one entry.
            // orderTable is re-mapped per table in the loop below; this value is first used for
            // the mapping lookup.
            OrderTable orderTable = Mapper.Map<OrderTable>(order.Tables[0]);
            //桌台模式时，明细合并入库
            IList<OrderDish> orderDishes = Mapper.Map<IList<OrderDish>>(order.Tables[0].OrderDishes);


            // This model-side dish list drives the stock updates and per-dish logs further down.
            // Outside TABLE mode it covers only the first table.
            List<OrderDishModel> orderDishModelList = order.Tables[0].OrderDishes.ToList();
            // The sale mode is compared case-insensitively through ToUpper. In TABLE mode both the
            // model list and the entity list span every table of the bill.
            if (ClientConfig.Current.SaleMode.ToUpper() == "TABLE")
            {
                orderDishModelList.Clear();
                foreach (OrderTableModel item in order.Tables)
                {
                    orderDishModelList.AddRange(item.OrderDishes.ToList());
                }
                orderDishes = Mapper.Map<IList<OrderDish>>(orderDishModelList);

            }


            IList<OrderDishMemo> orderDishMemos = Mapper.Map<IList<OrderDishMemo>>(memos);

            CheckoutMaster checkoutMaster = Mapper.Map<CheckoutMaster>(checkout);
            IList<CheckoutDetail> checkoutDetails = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);

            var orderMasterEntityMapping = EntityMappingCollection.Mappings[orderMaster.GetType().FullName];
            var orderTableEntityMapping = EntityMappingCollection.Mappings[orderTable.GetType().FullName];
            // The dish mapping is looked up by typeof rather than from an instance, so it works
            // even when orderDishes is empty.
            var orderDishEntityMapping = EntityMappingCollection.Mappings[typeof(OrderDish).FullName];
            var checkoutMasterEntityMapping = EntityMappingCollection.Mappings[checkoutMaster.GetType().FullName];
            // This lookup reads checkoutDetails[0], so a checkout with no details fails here.
            var checkoutDetailEnityMapping = EntityMappingCollection.Mappings[checkoutDetails[0].GetType().FullName];

            // When an earlier payment is reversed, its checkout gets ch_state T with ch_upflag N,
            // and its takeaway row goes back to ch_state N. Both are literal SQL queued with null
            // parameters.
            if (!string.IsNullOrEmpty(retPayNo))
            {
                string retPaySql = string.Format("update selrofen_u_checkout_master set ch_state = 'T',ch_upflag = 'N' where ch_payno='{0}'", EscapeSqlValue(retPayNo));
                cmdDic.Add(retPaySql, null);
                string advanceOrderSql = string.Format("update selrofen_u_togo set ch_state = 'N' where ch_payno='{0}' ", EscapeSqlValue(retPayNo));
                cmdDic.Add(advanceOrderSql, null);
            }

            //OrderMasterCommand
            var orderMasterCommandParameters = _masterRepository.GetParametersFromEntity(orderMaster, orderMasterEntityMapping.InsertSql);
            // In TABLE mode the bill may already be saved from an earlier round. An immediate
            // count on ch_billno chooses insert for a new bill and update otherwise. The update
            // parameters are rebuilt because GetParametersFromEntity is given the SQL they belong
            // to.
            if (ClientConfig.Current.SaleMode.ToUpper() == "TABLE")
            {
                object objCount = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_master where ch_billno = '" + EscapeSqlValue(order.Billno) + "'", CommandType.Text, null);
                if (objCount.TryInt() == 0)
                {
                    cmdDic.Add(orderMasterEntityMapping.InsertSql, orderMasterCommandParameters);
                }
                else
                {
                    orderMasterCommandParameters = _masterRepository.GetParametersFromEntity(orderMaster, orderMasterEntityMapping.UpdateSql);
                    cmdDic.Add(orderMasterEntityMapping.UpdateSql, orderMasterCommandParameters);
                }
            }
            else
            {
                cmdDic.Add(orderMasterEntityMapping.InsertSql, orderMasterCommandParameters);
            }

            // i appends 1, 2, 3 … trailing spaces to each repeated table SQL so every command gets
            // its own key. For example, the second queued table command is keyed by its SQL plus
            // two spaces.
            int i = 1;
            foreach (var table in order.Tables)
            {
                // Tables without dishes are skipped and do not advance i.
                if (table.OrderDishes != null && table.OrderDishes.Count > 0)
                {
                    orderTable = Mapper.Map<OrderTable>(table);


                    if (ClientConfig.Current.SaleMode.ToUpper() == "TABLE")
                    {
                        // Bill number and table number are trimmed on both sides of the
                        // comparison, so padded values in stored rows still match.
                        string sqlexist = string.Format("select count(1) from selrofen_u_table where trim(ch_billno) = '{0}' and trim(ch_tableno) = '{1}' "
                                                         , EscapeSqlValue(order.Billno.Trim()), EscapeSqlValue(table.TableNo.Trim()));
                        object objCount = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sqlexist, CommandType.Text, null);
                        if (objCount.TryInt() == 0)
                        {
                            var orderTableCommandParameters = _masterRepository.GetParametersFromEntity(orderTable, orderTableEntityMapping.InsertSql);
                            cmdDic.Add(orderTableEntityMapping.InsertSql + "".PadLeft(i, ' '), orderTableCommandParameters);
                            i++;
                        }
                        else
                        {
                            var orderTableCommandParameters = _masterRepository.GetParametersFromEntity(orderTable, orderTableEntityMapping.UpdateSql);
                            cmdDic.Add(orderTableEntityMapping.UpdateSql + "".PadLeft(i, ' '), orderTableCommandParameters);
                            i++;
                        }

                    }
                    else
                    {
                        var orderTableCommandParameters = _masterRepository.GetParametersFromEntity(orderTable, orderTableEntityMapping.InsertSql);
                        cmdDic.Add(orderTableEntityMapping.InsertSql + "".PadLeft(i, ' '), orderTableCommandParameters);
                        i++;
                    }
                }
            }


            //OrderDishCommand
            i = 1;
            // Each dish gets its insert, keyed by InsertSql plus i trailing spaces, and then a
            // follow-up update keyed with i leading spaces.
            foreach (var orderDish in orderDishes)
            {
                var orderDishCommandParameters = _masterRepository.GetParametersFromEntity(orderDish, orderDishEntityMapping.InsertSql);
                //OrderDishesCommend
                cmdDic.Add(orderDishEntityMapping.InsertSql + "".PadLeft(i, ' '), orderDishCommandParameters);

                // The follow-up copies ch_kitchenPrintFlag from the matching
                // selrofen_u_tmp_orderdish row (same bill, dish, int_id and table) onto the dish
                // row, with '0' when no temp row matches. It is queued right after the insert it
                // targets.
                string sql = string.Format(@"UPDATE  selrofen_u_orderdish
                                    SET     ch_kitchenPrintFlag = ifnull(( SELECT  ch_kitchenPrintFlag
                                                                    FROM    selrofen_u_tmp_orderdish
                                                                    WHERE   selrofen_u_orderdish.ch_billno = ch_billno
                                                                            AND selrofen_u_orderdish.ch_dishno = ch_dishno
                                                                            AND selrofen_u_orderdish.int_id = int_id
                                                                            AND selrofen_u_orderdish.ch_tableno = ch_tableno limit 1
                                                                  ), '0')
                                    WHERE   ch_billno = '{0}'
                                            AND trim(ch_tableno) = '{1}'
                                            AND trim(ch_dishno) = '{2}'
                                            AND int_id = {3}  ",
                                            EscapeSqlValue(orderDish.ChBillno), EscapeSqlValue(orderDish.ChTableno.Trim()), EscapeSqlValue(orderDish.ChDishno.Trim()), orderDish.IntId);
                // ifnull is the SQLite spelling. Other databases get coalesce, which gives the
                // same result with two arguments.
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                cmdDic.Add("".PadLeft(i, ' ')
                    + sql, null);


                i++;
            }
            // The memo mapping is read from the first memo, so an empty memo list is skipped
            // entirely.
            if (orderDishMemos.Count > 0)
            {
                //OrderDishMemoCommand
                var orderDishMemoEntityMapping = EntityMappingCollection.Mappings[orderDishMemos[0].GetType().FullName];
                i = 1;
                foreach (var orderDishMemo in orderDishMemos)
                {
                    var orderDishMemoCommandParameters = _masterRepository.GetParametersFromEntity(orderDishMemo, orderDishMemoEntityMapping.InsertSql);
                    cmdDic.Add(orderDishMemoEntityMapping.InsertSql + "".PadLeft(i, ' '), orderDishMemoCommandParameters);
                    i++;
                }
            }

            //CheckOutCommand
            var checkoutMasterCommandParameters = _masterRepository.GetParametersFromEntity(checkoutMaster, checkoutMasterEntityMapping.InsertSql);
            // The checkout master is inserted once. One insert per checkout detail follows, each
            // keyed with i trailing spaces the same way.
            cmdDic.Add(checkoutMasterEntityMapping.InsertSql, checkoutMasterCommandParameters);

            i = 1;
            //CheckoutDetailCommand
            foreach (var checkoutDetail in checkoutDetails)
            {
                var checkoutDetailCommandParameters = _masterRepository.GetParametersFromEntity(checkoutDetail, checkoutDetailEnityMapping.InsertSql);
                cmdDic.Add(checkoutDetailEnityMapping.InsertSql + "".PadLeft(i, ' '), checkoutDetailCommandParameters);
                i++;
            }

            //礼品卡撤退时，把消费记录调整过来
            if (checkout.State == "T" && checkout.Giftflag != "N")
            {
                // For a reversed checkout whose Giftflag is not N, every gift_extend row of
                // payment retPayNo is copied with num_real negated. Each copy is stamped with this
                // checkout's operator, the current time, a memo naming the new pay number, and
                // ch_upflag N, so the balance movement is offset rather than deleted.
                string returnSql = string.Format(@"INSERT INTO selrofen_u_gift_extend( ch_payno ,ch_type ,num_base ,num_balance ,num_real ,vch_operID ,dt_operdate ,vch_memo , ch_upflag,UUID )
                                          SELECT ch_payno,ch_type,num_base,num_balance,-num_real,'{0}','{1}','退单产生,单号：{2}','N','{3}'
                                          FROM selrofen_u_gift_extend WHERE ch_payno = '{4}'", EscapeSqlValue(checkout.OperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSqlValue(checkout.Payno), EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), EscapeSqlValue(retPayNo));
                cmdDic.Add(returnSql, null);
            }

            // Stock warnings are recomputed only when KcFlag is blank and the store is either
            // outside TABLE mode or set to check out before eating. Both calls append their own
            // commands to cmdDic.
            if (string.IsNullOrWhiteSpace(order.KcFlag) && 
                (ClientConfig.Current.SaleMode.ToUpper() != "TABLE" ||
                ClientConfig.Current.IsOpenCheckoutBeforeEat))
            {
                //存档自动算库存预警
                _commonService.UpdateDishWarn(true, orderDishModelList, cmdDic);
            }
            // Material quantities are updated on every save from the same dish list, which in
            // TABLE mode spans all tables.
            _commonService.UpdateDishMaterialNum(true, orderDishModelList, cmdDic);

            DishMaterialService dmService = new DishMaterialService();

            // sqlOrderDishinfo is reused for each log insert. Each one embeds a new sequential
            // GUID as UUID, which also keeps the dictionary keys distinct.
            string sqlOrderDishinfo = string.Empty;
            foreach (var orderDish in orderDishModelList)
            {
                DishModel dishInfo = orderDish.Dish;
                if (dishInfo == null)
                {
                    //没有明细实体时，重新获取
                    IUTmpOrderdishQuService iUTmpOrderdishQu = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                    // A dish without its Dish model is resolved from the server by dish number. If
                    // the server does not know it either, a type -1 log with amount 0 records that
                    // online and offline items differ. dishInfo then stays null, so no commission
                    // is computed for that dish.
                    dishInfo = iUTmpOrderdishQu.GetDishInfoByNo(orderDish.ChDishno);
                    if (dishInfo == null)
                    {
                        sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , '{5}' , '{0}' , '{1}' , {6} , '线上线下品项不一致' , {2} ,'{3}','{4}')       ",
                                  EscapeSqlValue(orderDish.VchOperID),
                                  orderDish.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), 0, orderDish.UUID, EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), EscapeSqlValue(Singleton<OperatorModel>.Instance.VchOperID), orderDish.IntFlowID);
                        cmdDic.Add(sqlOrderDishinfo, null);
                    }

                }
                //只要退过菜
                if (isReturnOrder)
                {
                    // On a return, each type "10" log of the dish, newest first, becomes a type 1
                    // log whose num_qty is NumNum - NumBack, e.g. 3 ordered and 1 sent back gives
                    // 2. vch_impower falls back to the current operator when the dish has none.
                    var Returnt = orderDish.Logs.Where(x => x.Type.Equals("10")).ToList().OrderByDescending(x => x.Operdate).ToList();
                    foreach (OrderDishLogModel dishreturn in Returnt)
                    {
                        sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID,num_qty )
                                                 Values ( '1' , '{6}' , '{5}' , '{0}' , '{1}' , 0 , '' , '' , null ,'{2}' ,'{3}',{4})   ",
                                   EscapeSqlValue(order.OperID),
                                   order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), orderDish.UUID,
                                   EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), orderDish.NumNum - orderDish.NumBack
                                   , EscapeSqlValue(dishreturn == null ? "" : dishreturn.Reason), EscapeSqlValue(orderDish.vch_impower == null ? Singleton<OperatorModel>.Instance.VchOperID : orderDish.vch_impower));
                        cmdDic.Add(sqlOrderDishinfo, null);
                    }
                }


                if (!isReturnOrder) //退单操作不再修改此日志
                {
                    if (orderDish.NumBack > 0)
                    {
                        // The newest type "1" log supplies the reason. With no such log, or an
                        // empty-string reason, the dish's own vch_reason is used. One type 1 log
                        // is written per dish with sent-back items.
                        var returnt = orderDish.Logs.Where(x => x.Type.Equals("1")).ToList().OrderByDescending(x => x.Operdate).ToList();
                        var returntReason = returnt.Count() > 0 ? returnt[0].Reason : "";  //退菜原因
                        sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID,num_qty ) Values ( '1' , '{6}' , '{5}' , '{0}' , '{1}' , 0 , '' , '' , null ,'{2}' ,'{3}',{4})   ",
                            EscapeSqlValue(order.OperID),
                            order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), orderDish.UUID, EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), orderDish.NumNum - orderDish.NumBack, EscapeSqlValue(returntReason == "" ? orderDish.vch_reason : returntReason), EscapeSqlValue(orderDish.vch_impower == null ? Singleton<OperatorModel>.Instance.VchOperID : orderDish.vch_impower));
                        cmdDic.Add(sqlOrderDishinfo, null);
                    }
                }

                //log
                if (orderDish.ChPresentflag.IsTrue())
                {
                    // The discount-style logs form one if/else chain, so each dish gets at most
                    // one of them. The order of precedence is: present (type 3), then coupon or
                    // fixed discount, then member price, then plain discount, then allowance.
                    sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '3' , '{4}' , '{5}' , '{0}' , '{1}' , 0 , '' , '' , null ,'{2}' ,'{3}')   ",
                        EscapeSqlValue(order.OperID),
                        order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), orderDish.UUID, EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), EscapeSqlValue(orderDish.vch_impower == null ? Singleton<OperatorModel>.Instance.VchOperID : orderDish.vch_impower), EscapeSqlValue(orderDish.vch_reason));
                    cmdDic.Add(sqlOrderDishinfo, null);
                }
                else if (orderDish.ChConsult != "0")
                {
                    // Any ChConsult other than "0" lands here, including null. The default is type
                    // 4 with a fixed-discount label. E, F, G and Y each become their own type with
                    // a coupon label. The dish reason goes to vch_reason and the label goes to
                    // vch_memo.
                    var logType = "4";
                    var reasonStr = "定折";
                    if (orderDish.ChConsult == "E")
                    {
                        logType = "E";
                        reasonStr = "赠送券";
                    }
                    else if (orderDish.ChConsult == "F")
                    {
                        logType = "F";
                        reasonStr = "升级券";
                    }
                    else if (orderDish.ChConsult == "G")
                    {
                        logType = "G";
                        reasonStr = "菜品折让券";
                    }
                    else if (orderDish.ChConsult == "Y")
                    {
                        logType = "Y";
                        reasonStr = "折让券";
                    }

                    sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '{6}' , '{4}' , '{5}' , '{0}' , '{1}' , 0 , '{7}' , '' , null ,'{2}','{3}' )   ", EscapeSqlValue(order.OperID),
                       order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                       orderDish.UUID, EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), EscapeSqlValue(orderDish.vch_impower == null ? Singleton<OperatorModel>.Instance.VchOperID : orderDish.vch_impower), EscapeSqlValue(orderDish.vch_reason), logType, reasonStr);
                    cmdDic.Add(sqlOrderDishinfo, null);
                }
                else if (checkout.VipMember != null && orderDish.NumPrice != 0 && orderDish.ChSuitflag != "Y" && orderDish.IfMemberPrice)
                {
                    // Member pricing applies only to priced, non-suit dishes flagged
                    // IfMemberPrice. The memo is built from the member type's Favourable mode, and
                    // nothing is logged when Favourable is empty.
                    VipMemberModel vip = checkout.VipMember;
                    string memo = string.Empty;
                    if (!string.IsNullOrEmpty(vip.MType.Favourable))
                    {
                        // Mode 1 appends the price kind: Pricekind "1" shows as member price, and
                        // other values are shown as they are. Mode 2 shows the discount, e.g.
                        // Discount 90 gives "固定折扣:90%". Mode 3 appends the scheme name when the
                        // project lookup returns a row. Any other mode still logs, with an empty
                        // memo.
                        if (vip.MType.Favourable == "1")
                        {
                            memo += "会员特价";
                            if (vip.MType.Pricekind == "1")
                            {
                                memo += ":会员价";
                            }
                            else
                            {
                                memo += vip.MType.Pricekind;
                            }
                        }
                        else if (vip.MType.Favourable == "2")
                        {
                            memo += "固定折扣:" + vip.MType.Discount.ToString() + "%";
                        }
                        else if (vip.MType.Favourable == "3")
                        {
                            memo += "方案折扣";
                            if (!string.IsNullOrEmpty(vip.MType.Projectno))
                            {
                                // This lookup runs at once instead of being queued. A missing
                                // project leaves the memo as just the mode label.
                                object obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle("SELECT vch_projectname FROM selrofen_bt_project WHERE ch_projectno = '" + EscapeSqlValue(vip.MType.Projectno) + "'", CommandType.Text, null);
                                if (obj != null)
                                {
                                    memo += ":" + obj.ToString();
                                }
                            }
                        }
                        // Member discount logs are type 2 with ch_hqflag Y and the member number,
                        // which sets them apart from the plain discount logs below.
                        sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '2' , '会员' , '会员折扣' , '{0}' , '{1}' , 0 , '{2}' , '{3}' , 'Y','{4}','{5}' )   ", EscapeSqlValue(order.OperID),
                       order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                       EscapeSqlValue(memo), EscapeSqlValue(vip.Memberno), orderDish.UUID,
                          EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()));
                        cmdDic.Add(sqlOrderDishinfo, null);
                    }
                }
                else if (orderDish.IntDiscount != 100 && orderDish.NumPrice != 0 && orderDish.ChSuitflag != "Y")
                {
                    // A non-member discount on a priced, non-suit dish is logged as type 2. The
                    // memo names the scheme when ProjectName is set; otherwise it shows the
                    // whole-order percentage, e.g. IntDiscount 85 gives "整单折扣:85".
                    sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '2' , '{5}' , '{3}' , '{0}' , '{1}' , 0 , '{6}' , '' , null ,'{2}','{4}' )   ", EscapeSqlValue(order.OperID),
                        order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                        orderDish.UUID, EscapeSqlValue(orderDish.vch_reason), EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), EscapeSqlValue(orderDish.vch_impower == null ? Singleton<OperatorModel>.Instance.VchOperID : orderDish.vch_impower), EscapeSqlValue(string.IsNullOrEmpty(orderDish.ProjectName) ? "整单折扣:" + orderDish.IntDiscount.ToString() : "方案折扣:" + orderDish.ProjectName));

                    cmdDic.Add(sqlOrderDishinfo, null);


                }
                else if (orderDish.ChAllowanceflag.IsTrue())
                {
                    // Allowance logs are type 9 with the amount in the memo. ch_hqflag is 'Y' when
                    // the dish has a member number and 'N' otherwise.
                    sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '9' , '{0}' , '{1}' , '{2}' , '{3}' , 0 , '{4}' , '{5}' , '{8}' ,'{6}','{7}' )  ",
                       EscapeSqlValue(orderDish.vch_impower == null ? Singleton<OperatorModel>.Instance.VchOperID : orderDish.vch_impower), EscapeSqlValue(orderDish.vch_reason), EscapeSqlValue(order.OperID), order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), "折让额:" + orderDish.NumAllowance.ToString(), EscapeSqlValue(orderDish.VchMemberno), orderDish.UUID, EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), string.IsNullOrEmpty(orderDish.VchMemberno) ? 'N' : 'Y');
                    cmdDic.Add(sqlOrderDishinfo, null);

                }


                #region 沽清提成处理------------------------------(品项销售冲量提成）
                // Sales commission applies only to resolved dishes with ChDishflag set. Type 1
                // takes IntDishDeduct/100 of the discounted line value for the kept quantity. Type
                // 2 is a fixed amount per kept unit, e.g. 3 ordered, 1 returned and NumDishDeduct
                // 1.5 gives 3. Both read .Value, so the matching deduct field must be set.
                if (dishInfo != null && dishInfo.ChDishflag.IsTrue())
                {
                    decimal totalCom = default(decimal);

                    if (dishInfo.ChDishtype == "1")
                    {
                        totalCom = dishInfo.IntDishDeduct.Value / 100 * (orderDish.NumNum - orderDish.NumBack) * orderDish.NumPrice * (orderDish.IntDiscount / 100m);
                    }
                    else if (dishInfo.ChDishtype == "2")
                    {
                        totalCom = (orderDish.NumNum - orderDish.NumBack) * dishInfo.NumDishDeduct.Value;
                    }

                    // A zero commission, which includes any other dish type, writes no log.
                    // Otherwise a type 7 log carries the dish's own operator and time, with the
                    // current operator as vch_impower.
                    if (totalCom != 0)
                    {
                        sqlOrderDishinfo = string.Format(@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , '{5}' , '{0}' , '{1}' , 0 , '品项销售员提成' , {2} ,'{3}','{4}')       ",
                                   EscapeSqlValue(orderDish.VchOperID),
                                   orderDish.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), totalCom, orderDish.UUID, EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), EscapeSqlValue(Singleton<OperatorModel>.Instance.VchOperID));
                        cmdDic.Add(sqlOrderDishinfo, null);

                    }

                }
                #endregion
            }

        }
        #endregion
    }
}
