/*
 * Reverses a completed table checkout. It first undoes the member-side consumption through
 * SaveMemberConsume. It then builds a batch of SQL statements that reset dish flags, copy the
 * bill's master, table, dish and memo rows back into the selrofen_u_tmp_* working tables, rebind
 * dining tables, write negated gift rows, zero the checkout totals and delete the settled rows. A
 * few counts and lookups run at once to decide which statements join the batch; everything else
 * waits in sqlDict and runs in one ExecuteNonQuery call. Copies into tmp tables are added before
 * the deletes of their source rows. GiftSqlValue turns gift_extend values into SQL literals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;

using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.DataTransfer;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Models.Vip;
namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderMasterService : IOrderMasterService
    {
        /// <summary>
        /// 保存反结账账单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <returns></returns>
        public bool SaveTableReturnCheckout(ref OrderMasterModel order, ref CheckoutMasterModel checkout, ref string errMsg)
        {
            // Stores the unpay number in the class member retPayNo before any other step, so it is
            // set even when the reversal later returns false.
            retPayNo = checkout.Unpayno;
            EVMETOR.Client.Common.Business.BaseData.DiningTableService dts = new BaseData.DiningTableService();

            //获取所有餐桌
            var tables = dts.GetAllTables();
            SaveMemberConsumeParameterModel SaveMemberConsumermodels = new SaveMemberConsumeParameterModel();
            //会员产生的消费数据处理
            var result = SaveMemberConsume(order, checkout, ref errMsg, ref SaveMemberConsumermodels);

            if (!result)
            {
                // The appended hint depends on the failing area: a voucher name (券名) message gets
                // a voucher hint and a credit-account (挂账) message gets a credit-member hint. A
                // points-refund (积分返还) message is returned unchanged, and any other message gets
                // the generic member-update hint.
                if (errMsg.Contains("券名"))
                    errMsg = errMsg + "\r\n" + "代金券更新失败!" + "\r\n" + "请退出结算界面重新进入再次进行结算！ ";
                else if (errMsg.Contains("挂账"))
                    errMsg = errMsg + "\r\n" + "挂账会员信息更新失败! " + "\r\n" + "请退出结算界面重新进入再次进行结算！";
                else if (!errMsg.Contains("积分返还"))
                {
                    errMsg = errMsg + "\r\n" + "会员信息更新失败! " + "\r\n" + "请取消会员再重新刷卡刷新数据进行结算！";
                }
                return false;
            }
            #region 反结账sql

            // Keys are the SQL text and values are null parameter arrays. Adding identical SQL
            // text twice would throw from Dictionary.Add, so every statement added must differ.
            var sqlDict = new Dictionary<string, DbParameter[]>();
            var sql = string.Empty;
            // Clears member pricing only on dishes of this payment whose member-count flag is 'Y'
            // or 'C'.
            sql = string.Format(@"update selrofen_u_orderdish Set ch_presentflag ='N' , vch_memberno ='' , ch_mcountflag ='N' , num_mcount =0.00 where ch_billno ='{0}' and ch_mcountflag in ( 'Y' , 'C' ) and ch_payno = '{1}' ", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);


            // The right-hand sides read the pre-update values, so the allowance is folded back
            // into the surcharge before it is zeroed: num_price_add 2 and num_allowance 3 give
            // num_price_add 5 and num_allowance 0.
            sql = string.Format(@"update selrofen_u_orderdish Set ch_presentflag ='N' ,ch_allowanceflag = 'N',
                                                              num_allowance = 0   ,vch_memberno ='' , 
                                                              ch_dishflag ='N'    ,num_mcount =0.00 , 
                                                              ch_allowanceno = '' ,num_price_add = (num_price_add + num_allowance) 
                                                        where ch_billno ='{0}' and ch_dishflag = 'Y' and ch_payno = '{1}' ", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            //对团餐点菜里的折扣恢复默认值100%
            sql = string.Format(@"update selrofen_u_orderdish Set int_discount =100 where ch_billno ='{0}' and ch_payno is not null and int_discount <> 100 and ch_consult ='0' and ch_payno = '{1}'", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            // Sets vch_memberno to NULL on every dish of this payment, including rows the first
            // statement set to an empty string.
            sql = string.Format(@"update selrofen_u_orderdish Set vch_memberno =null where ch_billno ='{0}' and ch_payno = '{1}'", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            // Restores the original price only on unpaid dishes that carry both special flags 'Y';
            // a NULL ch_alreadypay counts as 'N'.
            sql = string.Format(@"update selrofen_u_orderdish set num_price = num_price_org1,num_price_org = num_price_org1, ch_specialflag ='N' , ch_specialflag_m ='N' where ifnull ( ch_billno , '' ) ='{0}' and ch_specialflag ='Y' AND ch_specialflag_m ='Y' and ifnull ( ch_alreadypay , 'N' ) ='N'  and ch_payno = '{1}' ", checkout.Billno, checkout.Payno);
            if (!ClientConfig.Current.IsSqlite)
            {
                // ifnull is SQLite syntax, so other databases get the equivalent coalesce.
                sql = sql.Replace("ifnull", "coalesce");
            }
            sqlDict.Add(sql, null);



            var nFlow = 0;
            if (order.Tables.Count > 1)
            {
                //获得摡台流水号
                sql = string.Format(@"Select max(ifnull(int_flowNo,0)) from selrofen_u_tmp_master ");
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                // Reads the highest flow number now, treating NULL as 0, and adds one: a maximum
                // of 41 gives 42.
                object obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                nFlow = EVMETOR.Core.Extensions.TryInt(obj) + 1;
            }

            // Counts tmp_table rows that already match this payment's tables, by comparing bill
            // number plus table number with the trimmed pair from selrofen_u_table.
            sql = string.Format(@"SELECT count(0) 
                                  FROM selrofen_u_tmp_table
                                 WHERE ch_billno ='{0}'
                                   AND (ch_billno || ch_tableno) IN (
                                           SELECT trim(ch_billno) || trim(ch_tableno) 
                                             FROM selrofen_u_table
                                            where ch_billno ='{0}' 
                                              AND ch_payno = '{1}')", checkout.Billno, checkout.Payno);
            var objCount = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            // Table rows are copied only when none are in tmp_table yet, so repeating the step
            // does not duplicate them.
            if (EVMETOR.Core.Extensions.TryInt(objCount) == 0)
            {
                // The copied rows get ch_upflag 'N', and their num_cost is the checkout's Due
                // instead of the stored cost.
                sql = string.Format(@"
INSERT  INTO selrofen_u_tmp_table
        ( ch_billno ,
          ch_tableno ,
          ch_state ,
          int_person ,
          vch_memo ,
          vch_operID ,
          dt_operdate ,
          vch_cancel ,
          dt_cancel ,
          int_print ,
          num_cost ,
          ch_payno ,
          num_deposit ,
          ch_continue ,
          ch_workno ,
            ch_wayno,
          ch_upflag,vch_waiter,vch_markid
        )
        SELECT  a.ch_billno ,
                a.ch_tableno ,
                a.ch_state ,
                a.int_person ,
                a.vch_memo ,
                a.vch_operID ,
                a.dt_operdate ,
                a.vch_cancel ,
                a.dt_cancel ,
                a.int_print ,
                {0} ,--因为存在暂结，所以反结账时，相应的num_cost和ch_payno都要实时从结算信息中获取
                ch_payno ,
                a.num_deposit ,
                a.ch_continue ,
                a.ch_workno ,
                a.ch_wayno,
                'N',a.vch_waiter,a.vch_markid
        FROM    selrofen_u_table a
        --INNER JOIN selrofen_u_checkout_master b on a.ch_billno = b.ch_billno 参考美食通+修正
		WHERE a.ch_billno = '{1}' and a.ch_payno = '{2}'", checkout.Due, checkout.Billno, checkout.Payno);
                sqlDict.Add(sql, null);
            }
            // The master row is copied only when tmp_master has no row for the bill, so a bill
            // already open there keeps its row.
            objCount = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(*) from selrofen_u_tmp_master where ch_billno = '" + checkout.Billno + "'", CommandType.Text);
            if (EVMETOR.Core.Extensions.TryInt(objCount) == 0)
            {
                sql = string.Format(@"INSERT  INTO selrofen_u_tmp_master
        ( ch_billno ,
          ch_state ,
          ch_workno ,
          vch_operID ,
          dt_operdate ,
          vch_cancel ,
          dt_cancel ,
          int_hangbillno ,
          vch_disproject ,
          ch_main_tableno ,
          ch_busmode ,
          ch_bustype ,
          ch_upflag ,
          int_flowNo ,
          ch_business
        )
        SELECT  ch_billno ,
                ch_state ,
                ch_workno ,
                vch_operID ,
                dt_operdate ,
                vch_cancel ,
                dt_cancel ,
                int_hangbillno ,
                vch_disproject ,
                ch_main_tableno ,
                ch_busmode ,
                ch_bustype ,
                'N' ,
               int_flowNo ,
                ch_business
        FROM    selrofen_u_master
        WHERE   ch_billno = '{0}'", checkout.Billno);
                sqlDict.Add(sql, null);
            }

            // Copies this payment's dishes into tmp_orderdish. Member or special prices
            // (ch_specialflag_m 'P' or 'Y') fall back to num_price_org1 with ch_specialflag 'N',
            // and each row gets ch_upflag 'N' and kitchen print flag '1'.
            sql = string.Format(@"

INSERT  INTO selrofen_u_tmp_orderdish
        ( ch_billno ,
          ch_tableno ,
          int_id ,
          ch_dishno ,
          vch_spec ,
          num_num ,
          num_back ,
          num_price ,
          num_price_org ,
          num_price_add ,
          int_discount ,
          vch_memberno ,
          ch_consult ,
          ch_suitflag ,
          ch_suitno ,
          ch_specialflag ,
          ch_faviurable ,
          ch_presentflag ,
          ch_hungflag ,
          vch_operID ,
          dt_operdate ,
          vch_computer ,
          ch_payno ,
          wirless_no ,
          vch_orspe ,
          ch_ordishno ,
          ch_saveflag ,
          ch_alreadypay ,
          parent_flowid ,
          ch_upflag ,
          int_suititem ,
          num_price_add_suit ,
          ch_dishflag ,
          vch_table_print ,
          ch_hand ,
          ch_orderstate ,
          dt_orderdate ,
          vch_chktext ,
          num_amount ,
          ch_specialflag_m ,
          ch_mcountflag ,
          num_mcount ,
          ch_allowanceflag ,
          ch_allowanceno ,
          num_allowance ,
          int_oldid ,
          num_changamt ,
          num_price_org1,ch_kitchenPrintFlag
        )
        SELECT  ch_billno ,
                ch_tableno ,
                int_id ,
                ch_dishno ,
                vch_spec ,
                num_num ,
                num_back ,

                case when ch_specialflag_m = 'P' or ch_specialflag_m = 'Y' THEN num_price_org1
                ELSE num_price END num_price, --反结账时，要还原价格，eg：会员价
                case when ch_specialflag_m = 'P' or ch_specialflag_m = 'Y' THEN num_price_org1
                ELSE num_price_org END num_price_org, --反结账时，要还原价格，eg：会员价

                num_price_add ,
                int_discount ,
                vch_memberno ,
                ch_consult ,
                ch_suitflag ,
                ch_suitno ,

                case when ch_specialflag_m = 'P' or ch_specialflag_m = 'Y' THEN 'N'
                ELSE ch_specialflag END ch_specialflag, --ch_specialflag ,

                ch_faviurable ,
                ch_presentflag ,
                ch_hungflag ,
                vch_operID ,
                dt_operdate ,
                vch_computer ,
                ch_payno ,
                wirless_no ,
                vch_orspe ,
                ch_ordishno ,
                ch_saveflag ,
                ch_alreadypay ,
                parent_flowid ,
                'N' ,
                int_suititem ,
                num_price_add_suit ,
                ch_dishflag ,
                vch_table_print ,
                ch_hand ,
                ch_orderstate ,
                dt_orderdate ,
                vch_chktext ,
                num_amount ,
                ch_specialflag_m ,
                ch_mcountflag ,
                num_mcount ,
                ch_allowanceflag ,
                ch_allowanceno ,
                num_allowance ,
                int_oldid ,
                num_changamt ,
                num_price_org1 ,'1'
        FROM    selrofen_u_orderdish
        WHERE   ch_billno = '{0}'  and ch_payno = '{1}' ", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            //插入做法备注信息
            sql = string.Format(@"INSERT  INTO selrofen_u_tmp_orderdish_memo
        ( ch_billno ,
          ch_tableno ,
          int_id ,
          int_pm_id ,
          vch_print_memo ,
          num_price_add ,
          num_num ,
          num_back ,
          ch_hand ,
          ch_qtyflag ,
          ch_no ,
          ch_upflag ,
          ch_materialflag
        )
        SELECT  ch_billno ,
                ch_tableno ,
                int_id ,
                int_pm_id ,
                vch_print_memo ,
                num_price_add ,
                num_num ,
                num_back ,
                ch_hand ,
                ch_qtyflag ,
                ch_no ,
                'N' ,
                ch_materialflag
        FROM    selrofen_u_orderdish_memo
        WHERE   ch_billno = '{0}'
                and ch_tableno || int_id IN (SELECT ch_tableno || int_id FROM selrofen_u_orderdish WHERE ch_billno= '{0}'  and ch_payno = '{1}') ",
              checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            //修改餐桌状态
            foreach (OrderTableModel item in order.Tables)
            {
                // A null way number becomes empty so the Find below compares against "" instead of
                // null.
                if (item.WayNo == null)
                    item.WayNo = "";
                var smode = tables.Find(x => x.Tableno == item.TableNo && x.Wayno == item.WayNo);
                if (smode != null)
                {
                    // Only a table whose Billno is null or empty is rebound to this bill with kind
                    // '1' and the order table's operation time; a table holding a bill keeps it.
                    // The UPDATE matches on table number alone.
                    if (string.IsNullOrEmpty(smode.Billno))
                    {
                        sql = string.Format(@"UPDATE selrofen_bt_table SET ch_billno = '{0}' ,ch_kind='1',dt_opertime = '{1}' WHERE ch_tableno = '{2}'", checkout.Billno, item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), item.TableNo);
                        sqlDict.Add(sql, null);
                    }
                }
            }
            //还原赠送金额表
            if (checkout.Giftflag != "N")
            {
                // Reads the gift rows now, before the batch runs. Each row gets a mirror insert
                // with num_real negated and a memo naming the pay number, so 50 becomes -(50).
                DataTable dtGift = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(string.Format("select ch_type,num_base,num_balance,num_real from selrofen_u_gift_extend where ch_payno = '{0}'", checkout.Payno), CommandType.Text);
                foreach (DataRow gift in dtGift.Rows)
                {
                    sql = string.Format(@"INSERT INTO selrofen_u_gift_extend( ch_payno ,ch_type ,num_base ,num_balance ,num_real ,vch_operID ,dt_operdate ,vch_memo , ch_upflag,UUID )
                                          VALUES('{4}',{5},{6},{7},-({8}),'{0}','{1}','退单产生,单号：{2}','N','{3}')"
                                                            , checkout.OperID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), checkout.Payno, EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()), checkout.Payno,
                                                            GiftSqlValue(gift["ch_type"]), GiftSqlValue(gift["num_base"]), GiftSqlValue(gift["num_balance"]), GiftSqlValue(gift["num_real"]));
                    sqlDict.Add(sql, null);
                }
            }

            //更新结账汇总表
            sql = string.Format(@"UPDATE selrofen_u_checkout_master SET ch_state = 'N',ch_upflag = 'N',num_cost = 0 , num_discount = 0,num_present = 0,num_pay_discount = 0,num_allowance = 0,num_gift = 0, num_invoice = 0  WHERE ch_payno = '{0}'", checkout.Payno);
            sqlDict.Add(sql, null);

            // Deletes type '2' log rows for every dish of the bill, matched by UUID and not
            // limited to this payment.
            sql = string.Format(@"delete from selrofen_u_orderdish_log where orderDishId in (select uuid from selrofen_u_orderdish where ch_billno ='{0}') and ch_type ='2' ", checkout.Billno);
            sqlDict.Add(sql, null);

            //update t_st_orderdish_material
            try
            {
                // Taking Tables[0] throws when the order has no tables, and the catch below then
                // reports a failure.
                List<OrderDishModel> oderdishlist = new List<OrderDishModel>();
                oderdishlist = order.Tables[0].OrderDishes.ToList();
                // In TABLE sale mode the dishes of every order table are gathered, so reversing
                // two tables at once restores all their materials; other modes use only the first
                // table.
                if (ClientConfig.Current.SaleMode.ToUpper() == "TABLE")//餐桌模式，同时反结2个餐桌时获取正确的j点菜明细菜
                {

                    oderdishlist.Clear();
                    foreach (OrderTableModel AddTidanshi in order.Tables)//同时反结2张台回退
                    {
                        oderdishlist.AddRange(AddTidanshi.OrderDishes.ToList());
                    }
                }

                // Adds the material-quantity statements to the same batch, so they commit together
                // with the rest.
                _commonService.UpdateDishMaterialNum(false, oderdishlist, sqlDict);
                // Reads flow ids while the dish rows still exist, since their deletes are only
                // queued.
                DataTable dtdishlist = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(string.Format("select int_flowid,UUID from selrofen_u_orderdish where ch_billno = '{0}'", order.Billno), CommandType.Text);

                foreach (var t in order.Tables)
                {
                    foreach (OrderDishModel dish in t.OrderDishes)
                    {
                        // Dishes whose UUID has no row in the bill are skipped; matched ones get
                        // their material rows pointed at the dish's int_flowid.
                        var dic = dtdishlist.Rows.OfType<DataRow>().FirstOrDefault(x => x["UUID"].ToString() == dish.UUID.ToString());
                        if (dic == null)
                            continue;

                        sqlDict.Add(string.Format("update t_st_orderdish_material set int_orderID={0} where UUID='{1}'  ",
                                dic["int_flowid"].ToString(), dish.UUID), null);
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = "反结账失败:" + ex.Message;
                Logger.Error(ex, true);
                return false;
            }

            Logger.WriteOrderdishMaterialLog("**********4.1删除门店点菜耗料流水记录sql" + sql);




            //删除数据
            sql = string.Format(@"DELETE FROM selrofen_u_orderdish_memo WHERE ch_billno= '{0}'
                                    AND ch_tableno || int_id IN (SELECT ch_tableno || int_id FROM selrofen_u_orderdish WHERE ch_billno= '{0}'  and ch_payno = '{1}')", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            sql = string.Format(@"DELETE FROM selrofen_u_table WHERE ch_billno= '{0}'  and ch_payno = '{1}' ", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            // This count runs before the queued table delete, so it still includes the tables
            // being reversed.
            objCount = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(*) from selrofen_u_table where ch_billno = '" + checkout.Billno + "'", CommandType.Text);
            //判断餐桌数是不是相同,不相同不删数据,并且当前账单正式结账过
            var ck = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(*) from selrofen_u_checkout_master where ch_billno = '" + checkout.Billno + "' and ch_state = 'Y' ", CommandType.Text);
            // The master row is deleted only when the bill's table count equals the order's table
            // count and exactly one checkout of the bill has state 'Y'. Example: with 2 table
            // rows, 2 order tables and one settled checkout, the master goes; with 3 table rows it
            // stays.
            if (EVMETOR.Core.Extensions.TryInt(objCount) == order.Tables.Count && EVMETOR.Core.Extensions.TryInt(ck) == 1)
            {
                Logger.WriteScanOrderLog("时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  【DELETE FROM selrofen_u_master】 单号：" + checkout.Billno);

                sql = string.Format(@"DELETE FROM selrofen_u_master WHERE ch_billno= '{0}'", checkout.Billno);
                sqlDict.Add(sql, null);
            }
            // Saves each dish's flow id, bill and UUID before the dish rows are deleted.
            sql = string.Format(@"INSERT INTO billno_uuid_relation(int_flowID,ch_billno,uuid) SELECT int_flowid,ch_billno,uuid from selrofen_u_orderdish WHERE ch_billno= '{0}'  and ch_payno = '{1}'", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            sql = string.Format(@"DELETE FROM selrofen_u_orderdish WHERE ch_billno= '{0}'  and ch_payno = '{1}' ", checkout.Billno, checkout.Payno);
            sqlDict.Add(sql, null);

            // The log stores the size of the reversed amount: details summing to -120.5 are logged
            // as 120.5.
            decimal unpayCost = checkout.Details.Sum(x => x.RealAmount);
            sql = string.Format(@"INSERT INTO selrofen_u_uncheckout_log
        ( ch_billno , ch_payno_un ,num_cost_un ,vch_operid ,dt_operdate ,ch_upflag)
VALUES('{0}','{1}','{2}','{3}','{4}','N')",
                checkout.Billno,
                checkout.Payno,
                Math.Abs(unpayCost),
                Singleton<OperatorModel>.Instance.VchOperID,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            sqlDict.Add(sql, null);

            // Records a pending ('N') reversal entry for this bill and payment.
            sql = string.Format(@"INSERT INTO t_temp_uncheckout
        ( ch_billno , ch_payno ,ch_state ,dt_operdate )
VALUES('{0}','{1}','N','{2}')",
                checkout.Billno,
                checkout.Payno,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            sqlDict.Add(sql, null);
            try
            {
                if (order.Tables.Count > 0)
                {
                    // Weighed dishes are re-flagged in tmp_orderdish after the batch copies them
                    // there.
                    List<OrderDishModel> dis = order.Tables.Where(t => t.OrderDishes != null).SelectMany(t => t.OrderDishes).ToList().FindAll(x => x.WeighingFlag == "Y");
                    if (dis != null && dis.Count > 0)
                    {
                        for (int i = 0; i < dis.Count; i++)
                        {
                            var one = dis[i];
                            // The leading padding of i spaces keeps each key unique, so two
                            // weighed dishes that produce the same statement do not collide in the
                            // dictionary.
                            sql = "".PadLeft(i, ' ') + string.Format(@" update selrofen_u_tmp_orderdish set ch_WeighingFlag = 'Y' where ch_billno = '{0}'  and ch_payno = '{1}' and ch_dishno = '{2}' and int_id = {3}", one.ChBillno, one.ChPayno, one.ChDishno, one.IntId);
                            sqlDict.Add(sql, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while queuing weighing flags is only logged; the reversal goes on
                // without those statements.
                Logger.Error("记录反结账称重菜品确认修改失败：" + ex.ToString());
            }
            bool flag = false;
            try
            {
                // Runs every queued statement in one call, and its boolean result decides the
                // outcome.
                flag = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqlDict);

            }
            catch (Exception ex)
            {
                flag = false;
                errMsg = "反结账失败:" + ex.Message;
                Logger.Error(ex, true);
                return flag;
            }
            #endregion

            if (!flag)
            {
                errMsg = "反结账失败!";
                return flag;
            }
            // For an order already uploaded, the server is asked to refresh the master status; a
            // failure there is logged and the method still returns true.
            if (order.Upflag == "Y")
            {
                var service = ServiceProxy.Create<IDataTransferService>(ClientConfig.Current.ServerAddress);
                try
                {
                    service.RefreshMasterStatus(checkout.Payno, checkout.Billno, ClientConfig.Current.BranchNo);
                }
                catch (Exception ex)
                {
                    Logger.ErrorLog("餐桌反结账时处理已上传的数据失败.", ex);
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds a SQL literal for one gift_extend value. Null or DBNull becomes null, and a
        /// string is quoted with its apostrophes doubled: O'Neil becomes 'O''Neil'.
        /// </summary>
        private static string GiftSqlValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return "null";
            if (value is string)
                return "'" + ((string)value).Replace("'", "''") + "'";
            // The invariant culture keeps decimals such as 12.5 written with a dot regardless of
            // the machine's locale.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
