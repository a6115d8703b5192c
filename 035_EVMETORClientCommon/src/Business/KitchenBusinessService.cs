/*
 * Sends rush slips to the kitchen for a table's open bill, either for one dish line or for every
 * dish still ordered. Both public methods follow the same path. They find the open bill number in
 * the local table list and load the temporary order through the order service. They then copy only
 * the requested table into a fresh order with AutoMapper, trim its dishes, and pass it to the
 * kitchen label printer with the rush slip type. Failures reach the caller as exceptions carrying
 * a user-facing message, and success returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoMapper;
using EVMETOR.Core.Data;
using EVMETOR.Core;

namespace EVMETOR.Client.Common.Business
{
    public class KitchenBusinessService
    {
        private IDatabaseHelper _localDbHelper = null;
        /// <summary>
        /// Chooses the local store once per instance: ClientType "0" opens the password-protected
        /// SQLite item file, and any other value connects to PostgreSQL; every query in this class
        /// goes through the chosen helper.
        /// </summary>
        public KitchenBusinessService()
        {
            if (ClientConfig.Current.ClientType == "0")
            {
                _localDbHelper = new EVMETOR.Middleware.Data.SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                _localDbHelper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.Middleware.GlobalConfig.Current.PGSQLConnectionStrings);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. A'1
        /// becomes A''1; null stays null, which string.Format renders as nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Prints a rush slip for one dish line; the line is picked by dish number plus IntId, so
        /// two orders of the same dish are told apart.
        /// </summary>
        public string SetDishUrgent(string tableno, string operid,int IntId,string dishno)
        {
            // An open bill for the table has state '1' and no pay number; limit 1 takes a single
            // row if several match.
            var sql = string.Format(@"Select  ch_billno
	from selrofen_u_tmp_table 
	where ch_tableno = '{0}' and 
	ch_state = '1' and  ifnull( ch_payno,'') = '' limit 1 ;", EscapeSql(tableno));
            // PostgreSQL has no ifnull, so non-SQLite clients rewrite the query text to coalesce.
            if (ClientConfig.Current.ClientType != "0")
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            var billno = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text).TryStr();
            if (string.IsNullOrEmpty(billno))
            {
                throw new Exception("查询餐桌信息失败！");
            }
            var orderService = Middleware.ServiceProxy.Create<Middleware.Services.Pos.IOrderTempService>();
            var order = orderService.GetOrderTempMasterByBillNo(new Middleware.Models.BaseData.DiningTableModel() { Tableno = tableno, Billno = billno });
            if (order == null)
            {
                string errmsg = string.Format("餐桌[{0}]获取点菜信息失败，可能已经结账完成，请问询服务员！", tableno);
                throw new Exception(errmsg);
            }

            // Only the bill number, business and the requested table are carried over, so the slip
            // holds nothing from other tables on the same bill.
            EVMETOR.Middleware.Models.Pos.OrderMasterModel o = new Middleware.Models.Pos.OrderMasterModel();
            o.Billno = order.Billno; o.Business = order.Business;
            o.Tables = Mapper.Map<List<Middleware.Models.Pos.OrderTableModel>>(order.Tables.Where(x => x.TableNo == tableno));
            // 除了这个菜，其它剔除

            var tt1 = o.Tables[0].OrderDishes.Where(x => (x.ChDishno != dishno || x.IntId != IntId)).ToList();
            if (tt1 != null)
                tt1.ForEach(x =>
                {
                    o.Tables[0].OrderDishes.Remove(x);
                });


            var type = "催菜单";
            GKitchenLabelPrinter.KitchenPrint(o, type, null);
            return ""; 
        }

        /// <summary>
        /// Prints a rush slip for every dish on the table that still has a positive net quantity.
        /// </summary>
        public string SetTableUrgent(string tableno, string operid)
        {
            var sql = string.Format(@"Select  ch_billno
	from selrofen_u_tmp_table 
	where ch_tableno = '{0}' and 
	ch_state = '1' and  ifnull( ch_payno,'') = '' limit 1 ;",EscapeSql(tableno));
            if (ClientConfig.Current.ClientType != "0")
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            
            var billno = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text).TryStr();
            if (string.IsNullOrEmpty(billno))
            {
                throw new Exception("查询餐桌信息失败！");
            }
            var orderService = Middleware.ServiceProxy.Create<Middleware.Services.Pos.IOrderTempService>();
            var order = orderService.GetOrderTempMasterByBillNo(new Middleware.Models.BaseData.DiningTableModel() { Tableno = tableno, Billno = billno });
            if (order == null)
            {
                string errmsg = string.Format("餐桌[{0}]获取点菜信息失败，可能已经结账完成，请问询服务员！", tableno);
                throw new Exception(errmsg);
            }

            EVMETOR.Middleware.Models.Pos.OrderMasterModel o = new Middleware.Models.Pos.OrderMasterModel();
            o.Billno = order.Billno; o.Business = order.Business;
            o.Tables = Mapper.Map<List<Middleware.Models.Pos.OrderTableModel>>(order.Tables.Where(x => x.TableNo == tableno));
            // 最后一次顺序催菜，剔除未落单的
            if (o.Tables.Count ==1)
            {
                // Net quantity must be positive, e.g. 2 ordered and 2 sent back gives 0, and that
                // dish is left off the slip.
                o.Tables[0].OrderDishes = o.Tables[0].OrderDishes.Where(x => x.NumNum - x.NumBack > 0).ToList();
                if (o.Tables[0].OrderDishes.Count == 0)
                {
                    string errmsg = string.Format("餐桌[{0}]尚未有落单的菜品需要催菜！", tableno);
                    throw new Exception(errmsg);
                }
            }

            var type = "催菜单";
            GKitchenLabelPrinter.KitchenPrint(o, type, null);
            return ""; 
        }
    }
}
