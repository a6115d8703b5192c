/*
 * Coordinates the local order table t_kb_u_tmp_orderdish_qu with the remote order operations on
 * JalviNo.Dinner.KB.Client.KBOrderOper. CheckOrder, CancelOrder, RefundOrder and AgreeRefundOrder
 * first write a provisional status, then call the remote operation. If the call fails they write a
 * fallback status back; if it succeeds they finish the work, either by storing the pickup number
 * or by calling SyncService.CallWriteHqData with "9". All SQL runs through one shared static
 * helper and is built with string.Format, with quotes doubled by EscapeSql.
 */
using JalviNo.Dinner.KB.ClientService.Services;
using JalviNo.Dinner.KB.Client;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common;
using JalviNo.Dinner.SocketMiddleware.Model;
using System;

namespace EVMETOR.KBOrderServices.Business
{
    public class KBOrderOper
    {
        /// <summary>
        /// Created once when the type initializes and shared by every static method here.
        /// </summary>
        private static IDatabaseHelper _dbHelper = DataProviderFactory.CreateDataProvider();

        /// <summary>
        /// Doubling single quotes lets the value sit inside a '...' SQL literal; a null input stays
        /// null, which string.Format renders as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static bool CheckOrder(string orderId, out string data)
        {
            // State '1' is written before the remote receipt call so the row already shows as
            // taken while the call is in flight.
            _dbHelper.ExecuteNonQuery(string.Format(" update t_kb_u_tmp_orderdish_qu set ch_state='1' where orderno='{0}'", EscapeSql(orderId)), System.Data.CommandType.Text, null);

            // Empty when no row matches the order; the empty value is then sent to Receipt.
            string goodsNo= GetGoodsNo(orderId);
            APIResult result = JalviNo.Dinner.KB.Client.KBOrderOper.Receipt(orderId, goodsNo);
            if (result.State)
            {
                // The pickup number is stored only after the remote receipt succeeds.
                _dbHelper.ExecuteNonQuery(string.Format(" update t_kb_u_tmp_orderdish_qu set ch_getfoodno='{1}' where orderno='{0}'", EscapeSql(orderId), EscapeSql(goodsNo)), System.Data.CommandType.Text, null);
                data = goodsNo;
                //接单1秒后发送生产通知
                System.Threading.Thread.Sleep(1000);
                JalviNo.Dinner.KB.Client.KBOrderOper.Prepare(orderId);
            }
            else
            {
                data = result.Msg;
                _dbHelper.ExecuteNonQuery(string.Format(" update t_kb_u_tmp_orderdish_qu set ch_state='0' where orderno='{0}'", EscapeSql(orderId)), System.Data.CommandType.Text, null);
            }

            return result.State;
        }

        /// <summary>
        /// 拒单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool CancelOrder(string orderId, out string message)
        {
            // The current state is read first so that a failed remote reject can put it back; it
            // is empty when no row matches.
            string orderState = GetOrderState(orderId);
            // State '4' is set before the remote call and is kept only if the call succeeds.
            _dbHelper.ExecuteNonQuery(string.Format(" update t_kb_u_tmp_orderdish_qu set ch_state='4' where orderno='{0}'", EscapeSql(orderId)), System.Data.CommandType.Text, null);
            var result=JalviNo.Dinner.KB.Client.KBOrderOper.Regect(orderId);
            if (!result.State)
            {
                _dbHelper.ExecuteNonQuery(string.Format(" update t_kb_u_tmp_orderdish_qu set ch_state='{1}' where orderno='{0}'", EscapeSql(orderId), EscapeSql(orderState)), System.Data.CommandType.Text, null);
            }
            else {
                SyncService service = new SyncService();
                // On success the order is pushed on through SyncService with a null first argument
                // and the code "9".
                service.CallWriteHqData(null, orderId, "9");
            }

            message = result.Msg;
            return result.State;
        }

        public static bool RefundOrder(string orderId, out string message)
        {
            // Same capture, mark and restore sequence as CancelOrder, but the remote call is
            // Refund.
            string orderState = GetOrderState(orderId);
            _dbHelper.ExecuteNonQuery(string.Format(" update t_kb_u_tmp_orderdish_qu set ch_state='4' where orderno='{0}'", EscapeSql(orderId)), System.Data.CommandType.Text, null);
            var result = JalviNo.Dinner.KB.Client.KBOrderOper.Refund(orderId);
            if (!result.State)
            {
                _dbHelper.ExecuteNonQuery(string.Format(" update t_kb_u_tmp_orderdish_qu set ch_state='{1}' where orderno='{0}'", EscapeSql(orderId), EscapeSql(orderState)), System.Data.CommandType.Text, null);
            }
            else
            {
                SyncService service = new SyncService();
                service.CallWriteHqData(null, orderId, "9");
            }
            message = result.Msg;
            return result.State;
        }

        /// <summary>
        /// 全额退款
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool AgreeRefundOrder(string orderId, out string message)
        {
            //更新数据库，防止取消任务重新发起退单发生异常
            string updateSql = string.Format("UPDATE t_kb_u_tmp_orderdish_qu SET RefundStatus = 3,isUserCancel='4' WHERE Rtrim(orderNo)='{0}'", EscapeSql(orderId));
            // The marking happens before AcceptRefund so the row already carries RefundStatus 3
            // and isUserCancel '4' during the call.
            _dbHelper.ExecuteNonQuery(updateSql, System.Data.CommandType.Text, null);
            var result = JalviNo.Dinner.KB.Client.KBOrderOper.AcceptRefund(orderId);
            if (!result.State)
            {
                // A failed AcceptRefund resets fixed values (RefundStatus 1, isUserCancel '3')
                // rather than values read beforehand.
                updateSql = string.Format("UPDATE t_kb_u_tmp_orderdish_qu SET RefundStatus = 1,isUserCancel='3' WHERE Rtrim(orderNo)='{0}'", EscapeSql(orderId));
                _dbHelper.ExecuteNonQuery(updateSql, System.Data.CommandType.Text, null);
            }
            else {
                SyncService service = new SyncService();
                service.CallWriteHqData(null, orderId, "9");
            }
            message = result.Msg;
            return result.State;
        }

        public static bool RegectRefundOrder(string orderId, out string message)
        {
            string goodsNo= GetGoodsNo(orderId);
            var result = JalviNo.Dinner.KB.Client.KBOrderOper.RegectRefund(orderId);
            message = result.Msg;
            return result.State;
        }

        public static bool Deliver(string orderId)
        {
            try
            {
                // Only an exception turns into false; any result returned by the remote Deliver is
                // not inspected.
                JalviNo.Dinner.KB.Client.KBOrderOper.Deliver(orderId);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static string GetGoodsNo(string orderId)
        {
            string result = string.Empty;
            // DISTINCT bill numbers are read, but only the first row is used.
            var dt = _dbHelper.ExecuteQueryAsDataTable(string.Format(" select distinct(ch_billno) as ch_billno  From  t_kb_u_tmp_orderdish_qu where orderno='{0}'", EscapeSql(orderId)), System.Data.CommandType.Text, null);
            if (dt.Rows.Count > 0)
            {
                string chBillno = dt.Rows[0]["ch_billno"].ToString().Trim();
                // Takes the last four characters of the trimmed bill number, e.g. "20240001234"
                // gives "1234" and the result "KB01234"; a bill number shorter than four
                // characters makes Substring throw.
                result = "KB0"+chBillno.Substring(chBillno.Length - 4);
            }

            return result;
        }

        public static string GetOrderState(string orderId)
        {
            // The stored orderNo is right-trimmed before comparing, and LIMIT 1 returns a single
            // row's state.
            string sql = string.Format("select ch_state From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)='{0}' limit 1", EscapeSql(orderId));
            var orderState = _dbHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text, null);
            string result = string.Empty;
            // No matching row yields null here, so the method returns an empty string.
            if (orderState != null)
            {
                result = orderState.ToString().Trim();
            }
            return result;
        }
    }
}
