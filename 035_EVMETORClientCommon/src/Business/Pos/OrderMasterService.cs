/*
 * Prepares a bill for editing by building, but not running, the SQL that clears its tables, and
 * computes takeout amounts. The constructor opens the local repository and creates the remote
 * service proxies. PrepareTempOrder reads the local database to decide how much to clear. It then
 * appends UPDATE and DELETE statements to the caller's dictionary, keyed by the SQL text, for the
 * caller to execute. GetPayModelForAmount only does arithmetic on the models passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Data;






namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderMasterService : EVMETOR.Middleware.Services.Pos.IOrderMasterService
    {

        private IVipServerParameterService _serverService;
        /// <summary>
        /// Local database repository; PrepareTempOrder runs all of its lookup queries through its
        /// DatabaseHelper.
        /// </summary>
        private IRepository<OrderMaster> _masterRepository = null;
        private CommonService _commonService = null;
        private IVipMemberCalc _memberCalcService = null;
        private IPayModeService _payModeService =null;
        private EVMETOR.Middleware.Services.Pos.ILocalSettlementService _localSettleService = null;
        private IList<PayModeModel> _allPayMode = null;
        private string retPayNo = string.Empty;

        public OrderMasterService()
        {
            _commonService = new CommonService();
            _masterRepository = new LocalRepository<OrderMaster>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);

            // Only the member-calculation and server-parameter proxies are given the configured
            // server address; the pay-mode and local-settlement proxies are created without one.
            _memberCalcService = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);
            _serverService = ServiceProxy.Create<IVipServerParameterService>(ClientConfig.Current.ServerAddress);
            _payModeService = ServiceProxy.Create<IPayModeService>();
            _localSettleService = ServiceProxy.Create<EVMETOR.Middleware.Services.Pos.ILocalSettlementService>();
            // The pay-mode list is fetched once, when the instance is built.
            _allPayMode = _payModeService.GetAllPayMode();
        }

        /// <summary>
        /// 预备修改账单时清台
        /// </summary>
        /// <param name="order"></param>
        /// <param name="cmdDic"></param>
        public void PrepareTempOrder(OrderMasterModel order, IDictionary<string, DbParameter[]> cmdDic)
        {
            string sql = "";
            // Number of leading spaces put before each generated statement; it grows per dish and
            // per table so that repeated SQL text still forms a new key, since adding a duplicate
            // key to the dictionary throws.
            int sortno = 0;
            // A state 'Y' row in the checkout master for this bill marks the order as a repeated
            // (multi-pay) settlement.
            sql = string.Format("select count(1) from selrofen_u_checkout_master where ch_billno = '{0}' and ch_state = 'Y' ", order.Billno);
            object obj_count = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text, null);
            if (obj_count.TryInt(0) > 0)
            {
                order.IsMultPay = true;//循环结算
            }
            
            bool isDelMaster = true;
            object count = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(*) from selrofen_u_tmp_table where ch_billno = '" + order.Billno + "'", CommandType.Text, null);
            // The master row is deleted only when the number of temp-table rows for the bill
            // equals the number of tables in the order; for example, 3 rows against 2 order tables
            // keeps the master.
            if (count.TryInt() != order.Tables.Count)
            {
                isDelMaster = false;

            }

            foreach (var table in order.Tables)
            {
                string filter = "";
                string filter_memo = "";
                bool isshift = true;//是否清台
                try
                {
                    // The creation time of the table's pay number in PayNoLog becomes a cutoff, so
                    // only dishes operated at or before it are deleted below; with no log row both
                    // filters stay empty and all the table's temp dishes and memos are removed.
                    object objpayno = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(string.Format("select createdate from PayNoLog where payno = '{0}'", table.PayNo), CommandType.Text);
                    Logger.WriteWCT3Log("点菜记录删除的PayNoLog截止时间 :" + table.PayNo + "," + (objpayno != null ? objpayno.ToString() : null));
                    if (objpayno != null)
                    {
                        filter = string.Format(" and dt_operdate <= '{0}'", objpayno);

                        filter_memo = string.Format(" and int_id in (select int_id from selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' {2})", table.Billno, table.TableNo.Trim(), filter);
                        // Rows at or before the cutoff are counted only for the log.
                        int delnum = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(string.Format(" select *  FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' and dt_operdate<='{2}' ", table.Billno, table.TableNo.Trim(), objpayno), CommandType.Text) == null ? 0 : _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(string.Format(" select *  FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' and dt_operdate<='{2}' ", table.Billno, table.TableNo.Trim(), objpayno), CommandType.Text).Rows.Count;
                        Logger.WriteWCT3Log("点菜记录删除的PayNoLog影响cybr_u_tmp_orderdish行数:" + table.PayNo + "," + delnum.ToString());
                        // Any dish operated after the cutoff is unpaid, so the table is not
                        // cleared; for example, 2 such rows sets isshift to false.
                        int num = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(string.Format(" select *  FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' and dt_operdate>'{2}' ", table.Billno, table.TableNo.Trim(), objpayno), CommandType.Text) == null ? 0 : _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(string.Format(" select *  FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' and dt_operdate>'{2}' ", table.Billno, table.TableNo.Trim(), objpayno), CommandType.Text).Rows.Count;
                        if (num > 0)
                        {

                            Logger.WriteWCT3Log("存在未结账的点菜记录不清台:" + table.Billno + "," + num.ToString());
                            isshift = false;//存在未结账的点菜记录不清台
                        }
                    }
                }
                catch (Exception)
                {

                }


                // Both conditions are evaluated because a non-short-circuit & is used; prepaid
                // orders and tables with unpaid dishes take the else branch.
                if (!order.IsPrePay & isshift)//正常清台
                {
                    // A table that already has a WayNo keeps its bill binding in
                    // selrofen_bt_table; only its temp-table row is removed.
                    if (string.IsNullOrEmpty(table.WayNo))//已经分方案则不释放桌台
                    {
                        sql = string.Format(string.Empty.PadLeft(sortno, ' ') + "UPDATE selrofen_bt_table SET ch_billno = NULL ,ch_kind = '0', vch_BanquetTypeNo = '' WHERE ch_tableno = '{0}' and ch_billno = '{1}'", table.TableNo.Trim(), table.Billno);
                        cmdDic.Add(sql, null);
                    }

                    sql = string.Format(string.Empty.PadLeft(sortno, ' ') + "DELETE FROM selrofen_u_tmp_table WHERE ch_tableno = '{0}' AND ch_billno = '{1}'", table.TableNo.Trim(), table.Billno);
                    cmdDic.Add(sql, null);

                    if (isDelMaster)
                    {
                        sql = string.Format(string.Empty.PadLeft(sortno, ' ') + "DELETE FROM selrofen_u_tmp_master WHERE ch_billno = '{0}'", table.Billno);
                        cmdDic.Add(sql, null);
                    }

                }
                else//预结品牌个性账单类型排队结账全部都不清台
                {
                    // In the kept case the table stays open with its cost reset to 0, and it is
                    // re-bound to this bill as kind '1' only when its bill number is null or
                    // empty.
                    sql = string.Format(string.Empty.PadLeft(sortno, ' ') + "update selrofen_u_tmp_table set num_cost = 0 WHERE ch_tableno = '{0}' AND ch_billno = '{1}'", table.TableNo.Trim(), table.Billno);
                    cmdDic.Add(sql, null);
                    object objHasBillNo = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(string.Format("select ch_billno from selrofen_bt_table where ch_tableno = '{0}'", table.TableNo.Trim()), System.Data.CommandType.Text);
                    if (objHasBillNo == null || objHasBillNo.ToString()=="")//防止被重置过的情况
                    {
                        cmdDic.Add(string.Format("update selrofen_bt_table set ch_billno = '{0}' ,ch_kind = '1',dt_opertime = '{2}' where ch_tableno = '{1}'", table.Billno, table.TableNo.Trim(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), null);
                    }
                }

                // For each dish, the kitchen print flag is copied from the temp order row into the
                // permanent order row with the same bill, table, dish and id, before the temp rows
                // are deleted.
                foreach (OrderDishModel dish in table.OrderDishes)
                {
                    sql = string.Format(string.Empty.PadLeft(sortno, ' ') +
                            "update selrofen_u_orderdish  set ch_kitchenPrintFlag = \r\n" +
                            "(select ch_kitchenPrintFlag from selrofen_u_tmp_orderdish as b \r\n" +
                            "where selrofen_u_orderdish.ch_billno = b.ch_billno and selrofen_u_orderdish.ch_dishno = b.ch_dishno \r\n" +
                            "and selrofen_u_orderdish.int_id = b.int_id and selrofen_u_orderdish.ch_tableno = b.ch_tableno)\r\n" +
                            "where selrofen_u_orderdish.ch_tableno = '{1}' and selrofen_u_orderdish.ch_billno = '{0}' and selrofen_u_orderdish.int_id = '{2}' and  selrofen_u_orderdish.ch_dishno = '{3}' ",
                            table.Billno,
                            table.TableNo.Trim(),
                            dish.IntId,
                            dish.ChDishno);

                    cmdDic.Add(sql, null);
                    sortno += 1;
                }
                // Memo rows are limited by the same cutoff through a subquery on the temp dishes,
                // so memos of newer dishes survive.
                sql = string.Format(string.Empty.PadLeft(sortno, ' ') +
                    "DELETE FROM selrofen_u_tmp_orderdish_memo WHERE ch_billno = '{0}' AND ch_tableno = '{1}' " + filter_memo, table.Billno, table.TableNo.Trim());

                cmdDic.Add(sql, null);

                sql = string.Format(string.Empty.PadLeft(sortno, ' ') +
                    "DELETE FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}'" + filter, table.Billno, table.TableNo.Trim());
                cmdDic.Add(sql, null);

                sortno += 1;
            }

            
        }



        /// <summary>
        /// 外卖接单：菜品实价之和为菜品金额，加包装费和服务费为应收，已收超过应收的部分为找零
        /// </summary>
        public UTogoModel GetPayModelForAmount(UTogoModel togo, List<OrderDishModel> orderDishes, List<CheckoutDetailModel> chargeDetails)
        {
            // Dish total plus packing fee plus the charge lines gives the amount due; for example,
            // dishes 30+20=50, packing 5 and charges 3 give 58.
            togo.SumRealPrice = orderDishes.Sum(d => d.RealPrices);
            togo.SumPracticalBill = togo.SumRealPrice + togo.SumPackPrice + chargeDetails.Sum(c => c.PracticalBill);
            togo.SumPayAbleAmouts = togo.SumPracticalBill;
            // Change never goes negative: receiving 100 against 58 returns 42, and receiving 50
            // returns 0.
            togo.ReturnPay = Math.Max(0, togo.ReceivePay - togo.SumPayAbleAmouts);
            return togo;
        }
    }
}
