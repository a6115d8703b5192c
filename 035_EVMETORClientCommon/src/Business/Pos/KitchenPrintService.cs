/*
 * Sets the kitchen-print flag on ordered dishes in a local database and logs each outcome to the
 * kitchen-print log. Every update is written twice, once to the temporary order tables and once to
 * the main order tables, and the matching bill's operation time is stamped in both master tables.
 * The list overload builds every statement into one dictionary and passes it in a single call to
 * the repository's database helper. The reason overload and the error-complete method both log or
 * default their arguments and then call the list overload. The single-dish overload builds the
 * same four statements for one dish.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace EVMETOR.Client.Common.Business.Pos
{
    internal class KitchenPrintService : IKitchenPrintService
    {
        private IRepository<OrderDish> _orderDishRepository = null;
        private IOrderTempService _orderTempService = null;

        public KitchenPrintService()
        {
            // The repository is opened on the client's local item data file with the configured
            // password, and its DatabaseHelper runs all the update batches below.
            _orderDishRepository = new LocalRepository<OrderDish>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            _orderTempService = ServiceProxy.Create<IOrderTempService>();
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal, e.g.
            // O'Brien becomes O''Brien; null stays null, which string.Format writes as an empty
            // string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 修改多个菜品的厨打标记
        /// </summary>
        /// <param name="listDishes"></param>
        /// <param name="kitchenPrintFlag">0=不厨打；1=已厨打成功；2=已厨打失败或未厨打</param>
        /// <returns></returns>
        public bool UpdateOrderDishKitchenPrintFlag(List<OrderDishModel> listDishes, string kitchenPrintFlag = "1")
        {
            try
            {
                IDictionary<string, DbParameter[]> dictionary = new Dictionary<string, DbParameter[]>();

                // One timestamp with four fractional-second digits is shared by every master
                // update and the log line, so all rows touched in this call get the same operation
                // time.
                string operdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff");

                bool isUpdateMaster = false;

                int orderInt = 0;

                // A null list makes foreach throw, which the catch turns into a false result; a
                // null ChTableno or ChDishno does the same through Trim.
                foreach (OrderDishModel item in listDishes)
                {
                    // The dictionary keys are the SQL texts, so each key is prefixed with orderInt
                    // spaces to keep it unique; e.g. two identical dish rows give keys with zero
                    // and one leading space, and Add does not throw a duplicate-key exception.
                    dictionary.Add("".PadLeft(orderInt, ' ') + string.Format(@"update selrofen_u_tmp_orderdish set ch_kitchenPrintFlag = '{0}'
                                       where ch_billno = '{1}' 
                                             and ch_tableno = '{2}'
                                             and trim(ch_dishno) = '{3}'
                                             and int_id = {4} ", EscapeSqlValue(kitchenPrintFlag), EscapeSqlValue(item.ChBillno), EscapeSqlValue(item.ChTableno.Trim()), EscapeSqlValue(item.ChDishno.Trim()), item.IntId),null);

                    // Only the first item's bill number reaches the two master updates, so every
                    // dish in the list is treated as belonging to that one bill.
                    if (!isUpdateMaster)
                    {
                        //存在一个账单，只更新临时表一次
                        dictionary.Add("".PadLeft(orderInt, ' ') + string.Format("update selrofen_u_tmp_master set dt_operdate = '{0}'  where ch_billno = '{1}'", operdate, EscapeSqlValue(item.ChBillno)),null);

                    }

                    // The same filter as the temporary-table update is applied to the main dish
                    // table, so both copies of the dish row carry the same flag.
                    dictionary.Add("".PadLeft(orderInt, ' ') + string.Format(@"update selrofen_u_orderdish set ch_kitchenPrintFlag = '{0}'
                                       where ch_billno = '{1}' 
                                             and ch_tableno = '{2}'
                                             and trim(ch_dishno) = '{3}'
                                             and int_id = {4} ", EscapeSqlValue(kitchenPrintFlag), EscapeSqlValue(item.ChBillno), EscapeSqlValue(item.ChTableno.Trim()), EscapeSqlValue(item.ChDishno.Trim()), item.IntId),null);

                    if (!isUpdateMaster)
                    {
                        //存在一个账单，只更新主表一次
                        dictionary.Add("".PadLeft(orderInt, ' ') + string.Format("update selrofen_u_master set dt_operdate = '{0}'  where ch_billno = '{1}'", operdate, EscapeSqlValue(item.ChBillno)),null);

                    }

                    isUpdateMaster = true;

                    orderInt++;

                }

                bool isSuccess = false;
                // An empty list leaves the dictionary empty, so nothing runs and the method
                // reports success without writing a log.
                if (dictionary != null && dictionary.Count > 0)
                {
                    //执行数据库操作
                    isSuccess = _orderDishRepository.DatabaseHelper.ExecuteNonQuery(dictionary);
                    // listDishes[0] is only read once at least one statement was built, so the
                    // list cannot be empty here.
                    if (isSuccess)
                    {
                        //记录执行日志,成功
                        Logger.WriteKitchenPrintLogs(string.Format("[#1 厨打标记更新日志]时间：{0}，单号：{1}，厨打结果：{2}，厨打状态（0：不厨打；1：厨打成功；2：厨打失败或未厨打）：{3}", operdate, listDishes[0].ChBillno, kitchenPrintFlag.Equals("1") ? "更新为已厨打成功" : "更新为未厨打成功", kitchenPrintFlag));

                    }
                    else
                    {
                        //记录执行日志,失败
                        Logger.WriteKitchenPrintLogs(string.Format("[#2 厨打标记更新日志]时间：{0}，单号：{1}，厨打结果：{2}，厨打状态（0：不厨打；1：厨打成功；2：厨打失败或未厨打）：{3}", operdate, listDishes[0].ChBillno, "失败，执行sql异常", kitchenPrintFlag));
                    }

                }
                else
                {
                    isSuccess = true;
                }

                return isSuccess;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the database helper, is logged by message only
                // and reported as false.
                Logger.WriteKitchenPrintLogs(ex.Message);
                return false;
            }
        }



        /// <summary>
        /// 修改多个菜品的厨打标记,并把原因记入厨打日志
        /// </summary>
        public bool UpdateOrderDishKitchenPrintFlag(List<OrderDishModel> listDishes, string kitchenPrintFlag, string reason)
        {
            // The reason is logged only when it is non-empty and there is a first dish to take the
            // bill number from; the update runs either way.
            if (!string.IsNullOrEmpty(reason) && listDishes != null && listDishes.Count > 0)
            {
                Logger.WriteKitchenPrintLogs(string.Format("[#3 厨打标记更新日志]单号：{0}，厨打状态：{1}，原因：{2}", listDishes[0].ChBillno, kitchenPrintFlag, reason));
            }
            return UpdateOrderDishKitchenPrintFlag(listDishes, kitchenPrintFlag);
        }

        /// <summary>
        /// 厨打出错后完成补打的菜品:修改其厨打标记
        /// </summary>
        public bool UpdatKitchenPrintFlagForErrorComplete(List<OrderDishModel> listDishes, string kitchenPrintFlag = "1")
        {
            // This only forwards to the list overload, so dishes reprinted after a kitchen-print
            // error get the same table updates, with the flag defaulting to printed successfully.
            return UpdateOrderDishKitchenPrintFlag(listDishes, kitchenPrintFlag);
        }

        /// <summary>
        /// 修改单个菜品的厨打标记
        /// </summary>
        /// <param name="item"></param>
        /// <param name="kitchenPrintFlag">0=不厨打；1=已厨打成功；2=已厨打失败或未厨打</param>
        /// <returns></returns>
        public bool UpdateOrderDishKitchenPrintFlag(OrderDishModel item, string kitchenPrintFlag = "1")
        {
            try
            {
                IDictionary<string, DbParameter[]> dictionary = new Dictionary<string, DbParameter[]>();

                string operdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff");

                // Unlike the list overload, this overload has no key prefix and no first-bill
                // guard, because its four statements always differ by table name.
                dictionary.Add(string.Format(@"update selrofen_u_tmp_orderdish set ch_kitchenPrintFlag = '{0}'
                                       where ch_billno = '{1}' 
                                             and int_id = {2} 
                                             and ch_tableno = '{3}'
                                             and trim(ch_dishno) = '{4}'",
                                         EscapeSqlValue(kitchenPrintFlag), EscapeSqlValue(item.ChBillno), item.IntId, EscapeSqlValue(item.ChTableno.Trim()), EscapeSqlValue(item.ChDishno.Trim())),null);

                dictionary.Add(string.Format("update selrofen_u_tmp_master set dt_operdate = '{0}'  where ch_billno = '{1}'", operdate, EscapeSqlValue(item.ChBillno)),null);

                dictionary.Add(string.Format(@"update selrofen_u_orderdish set ch_kitchenPrintFlag = '{0}'
                                       where ch_billno = '{1}' 
                                             and int_id = {2} 
                                             and ch_tableno = '{3}'
                                             and trim(ch_dishno) = '{4}'", EscapeSqlValue(kitchenPrintFlag), EscapeSqlValue(item.ChBillno), item.IntId, EscapeSqlValue(item.ChTableno.Trim()), EscapeSqlValue(item.ChDishno.Trim())), null);

                dictionary.Add(string.Format("update selrofen_u_master set dt_operdate = '{0}'  where ch_billno = '{1}'", operdate, EscapeSqlValue(item.ChBillno)), null);

                // The success flag comes straight from the helper's single call over all four
                // statements, and it is logged with the bill number before being returned.
                bool isSuccess = _orderDishRepository.DatabaseHelper.ExecuteNonQuery(dictionary);

                if (isSuccess)
                {
                    //记录执行日志,成功
                    Logger.WriteKitchenPrintLogs(string.Format("[#3 厨打标记更新日志]时间：{0}，单号：{1}，厨打结果：{2}，厨打状态（0：不厨打；1：厨打成功；2：厨打失败或未厨打）：{3}", operdate, item.ChBillno, kitchenPrintFlag.Equals("1") ? "更新为已厨打成功" : "更新为未厨打成功", kitchenPrintFlag));
                }
                else
                {
                    //记录执行日志,失败
                    Logger.WriteKitchenPrintLogs(string.Format("[#4 厨打标记更新日志]时间：{0}，单号：{1}，厨打结果：{2}，厨打状态（0：不厨打；1：厨打成功；2：厨打失败或未厨打）：{3}", operdate, item.ChBillno, "失败，执行sql异常", kitchenPrintFlag));

                }
                return isSuccess;
            }
            catch (Exception ex)
            {
                // As in the list overload, an exception such as a null table or dish number
                // failing on Trim is logged and returned as false.
                Logger.WriteKitchenPrintLogs(ex.Message);
                return false;
            }
        }

    }
}
