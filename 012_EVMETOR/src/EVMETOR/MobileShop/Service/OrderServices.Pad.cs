using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.MobileShop.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 点菜服务中移动POS的共享台单、单品折扣、清台、重打、退款和团购券
    /// </summary>
    public partial class OrderServices
    {
        private DbParameter PadParam(string name, object value)
        {
            return _dbHelper.CreateParameter(name, value ?? string.Empty, ParameterDirection.Input);
        }

        /// <summary>
        /// 餐台(及方)上未结账的单号; 没有时为空
        /// </summary>
        private string GetWayBillNo(string tableNo, string wayNo)
        {
            object obj = _dbHelper.ExecuteQueryAsSingle(@"SELECT trim(ch_billno) FROM selrofen_u_tmp_table
                WHERE trim(ch_tableno) = @tableno AND coalesce(ch_wayno, '') = @wayno AND ch_state = '1' AND coalesce(ch_payno, '') = ''
                ORDER BY dt_operdate DESC LIMIT 1", CommandType.Text, PadParam("@tableno", (tableNo ?? "").Trim()), PadParam("@wayno", (wayNo ?? "").Trim()));
            return obj == null ? string.Empty : obj.ToString().Trim();
        }

        /// <summary>
        /// 获取共享台单号: 该方已开的单号, 未开时同 GetBillNo
        /// </summary>
        public APIResult ShareGetBillNo(string tableno, string wayno, string kind, string original)
        {
            try
            {
                string billno = GetWayBillNo(tableno, wayno);
                if (!string.IsNullOrEmpty(billno))
                {
                    return new APIResult() { State = true, Data = billno };
                }
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog(string.Format("ShareGetBillNo返回异常 : {0}", ex.ToString()));
                return new APIResult() { State = false, Msg = ex.Message };
            }
            return GetBillNo(tableno, kind, original);
        }

        /// <summary>
        /// 菜品折扣: operType 1 按 operValue 打折, 2 取消折扣; isSave 为 1/true 时保存, 否则只校验
        /// </summary>
        public APIResult FixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string dishIntId, string DishNoAndSpec, string reason, string operId)
        {
            return FixBillDishDiscount(operType, operValue, isSave, tableNo, GetWayBillNo(tableNo, ""), dishIntId, DishNoAndSpec, operId);
        }

        /// <summary>
        /// 共享台单菜品折扣: 台上该方账单的菜品
        /// </summary>
        public APIResult ShareFixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string wayNo, string billNo, string dishIntId, string DishNoAndSpec, string reason, string operId)
        {
            return FixBillDishDiscount(operType, operValue, isSave, tableNo, (billNo ?? "").Trim(), dishIntId, DishNoAndSpec, operId);
        }

        private APIResult FixBillDishDiscount(string operType, decimal operValue, string isSave, string tableNo, string billNo, string dishIntId, string dishNoAndSpec, string operId)
        {
            try
            {
                if (string.IsNullOrEmpty(billNo))
                {
                    return new APIResult { State = false, Msg = "单品折扣失败，此台不存在或此台未开！" };
                }
                int discount = operType == "2" ? 100 : (int)operValue;
                if (discount < 0 || discount > 100)
                {
                    return new APIResult { State = false, Msg = "单品折扣失败，折扣值须在0到100之间！" };
                }
                // 与整单折扣同: 操作员的最低折扣(0000 不限)
                if (discount != 100 && operId != "0000")
                {
                    object limit = _dbHelper.ExecuteQueryAsSingle("SELECT COALESCE(int_discount,100) FROM selrofen_sys_operator WHERE vch_operID = @operId", CommandType.Text, PadParam("@operId", operId));
                    if (limit != null && limit != DBNull.Value && discount < Convert.ToDecimal(limit))
                    {
                        return new APIResult { State = false, Msg = "折扣权限不够" };
                    }
                }
                string dishNo = (dishNoAndSpec ?? "").Split('(')[0].Trim();
                DbParameter[] keys = { PadParam("@billno", billNo), PadParam("@tableno", (tableNo ?? "").Trim()), PadParam("@intid", Convert.ToInt32(dishIntId)), PadParam("@dishno", dishNo) };
                object count = _dbHelper.ExecuteQueryAsSingle(@"SELECT count(1) FROM selrofen_u_tmp_orderdish WHERE trim(ch_billno) = @billno AND trim(ch_tableno) = @tableno
                    AND int_id = @intid AND trim(ch_dishno) = @dishno AND coalesce(ch_payno, '') = ''", CommandType.Text, keys);
                if (Convert.ToInt32(count) <= 0)
                {
                    return new APIResult { State = false, Msg = "单品折扣失败，菜品不存在！" };
                }
                if (isSave == "1" || string.Equals(isSave, "true", StringComparison.OrdinalIgnoreCase))
                {
                    List<DbParameter> paras = new List<DbParameter> { PadParam("@discount", discount), PadParam("@billno", billNo), PadParam("@tableno", (tableNo ?? "").Trim()), PadParam("@intid", Convert.ToInt32(dishIntId)), PadParam("@dishno", dishNo) };
                    _dbHelper.ExecuteNonQuery(@"UPDATE selrofen_u_tmp_orderdish SET int_discount = @discount WHERE trim(ch_billno) = @billno AND trim(ch_tableno) = @tableno
                        AND int_id = @intid AND trim(ch_dishno) = @dishno AND coalesce(ch_payno, '') = ''", CommandType.Text, paras.ToArray());
                }
                return new APIResult { State = true, Msg = "单品折扣成功" };
            }
            catch (Exception e)
            {
                Logger.WriteMobileShopLog("单品折扣，调用，异常：" + e.Message + "\n" + e.StackTrace);
                return new APIResult { State = false, Msg = "单品折扣失败:" + e.Message };
            }
        }

        /// <summary>
        /// 查看付款方式信息(用券): 同 GetSaleInformation, 券在结账时使用
        /// </summary>
        public APIResult GetSaleInformation_UseTicket(RequestBase<QueryPayInfoModel> param)
        {
            if (param == null || param.Data == null)
            {
                return new APIResult { State = false, Msg = "参数不能为空" };
            }
            return GetSaleInformation(param.Data.billno, param.Data.tableno, param.Data.cardno);
        }

        /// <summary>
        /// 查询是否付款: 餐台上没有未结账的单即已付款(Data 为 true)
        /// </summary>
        public APIResult GetPadQrCodePayCheck(string tableno)
        {
            try
            {
                object count = _dbHelper.ExecuteQueryAsSingle("SELECT count(1) FROM selrofen_u_tmp_table WHERE trim(ch_tableno) = @tableno AND ch_state = '1' AND coalesce(ch_payno, '') = ''",
                    CommandType.Text, PadParam("@tableno", (tableno ?? "").Trim()));
                return new APIResult { State = true, Data = Convert.ToInt32(count) == 0 };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 买单清台: 台上的单都已结账时清台; 还有未结的单时 Code 为 101
        /// </summary>
        public APIResult CheckoutClearTable(string tableno)
        {
            try
            {
                Logger.WriteMobileShopLog("结台（暂结桌台）,tableno:" + tableno);
                string table = (tableno ?? "").Trim();
                object count = _dbHelper.ExecuteQueryAsSingle("SELECT count(1) FROM selrofen_u_tmp_table WHERE trim(ch_tableno) = @tableno AND ch_state = '1' AND coalesce(ch_payno, '') = ''",
                    CommandType.Text, PadParam("@tableno", table));
                if (Convert.ToInt32(count) > 0)
                {
                    return new APIResult { State = true, Code = "101", Msg = "桌台有未结订单" };
                }
                int rows = _dbHelper.ExecuteNonQuery("UPDATE selrofen_bt_table SET ch_billno = null, ch_kind = '9', dt_opertime = now(), ch_state = 'N' WHERE trim(ch_tableno) = @tableno AND ch_temp = 'N'",
                    CommandType.Text, PadParam("@tableno", table));
                return new APIResult { State = rows > 0, Msg = rows > 0 ? "清台成功" : "清台失败，餐桌不存在！" };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = "清台失败:" + ex.Message };
            }
        }

        /// <summary>
        /// 重打结账单: 线下打印时由收银打印机打, 否则返回打印数据
        /// </summary>
        public APIResult RePrintCheckoutOrder(string payno)
        {
            try
            {
                Logger.WriteMobileShopLog("重打账单,payno:" + payno);
                object billno = _dbHelper.ExecuteQueryAsSingle("SELECT trim(ch_billno) FROM selrofen_u_checkout_master WHERE trim(ch_payno) = @payno LIMIT 1",
                    CommandType.Text, PadParam("@payno", (payno ?? "").Trim()));
                if (billno == null || billno == DBNull.Value)
                {
                    return new APIResult { State = false, Msg = "结账单不存在！" };
                }
                var orderMasterService = ServiceProxy.Create<IOrderMasterService>();
                var order = orderMasterService.GetOrderMasterModelByPayNo(billno.ToString(), payno.Trim());
                var checkout = orderMasterService.GetAllCheckOutMaster(billno.ToString()).FirstOrDefault(c => c.Payno != null && c.Payno.Trim() == payno.Trim());
                if (order == null || checkout == null || order.Tables.Count == 0)
                {
                    return new APIResult { State = false, Msg = "结账单不存在！" };
                }
                if (MobileCofingContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint)
                {
                    PosPrint(order, checkout);
                    return new APIResult { State = true };
                }
                return new APIResult { State = true, Data = GetPosPrintData(order, checkout, 0) };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = "重打账单失败:" + ex.Message };
            }
        }

        /// <summary>
        /// 补打总单: 线下打印时由收银打印机打, 否则返回点菜单的打印数据
        /// </summary>
        public APIResult RePrintZD(string billno, string tableno, string operId)
        {
            try
            {
                Logger.WriteMobileShopLog("补打总单,billno:" + billno + ",tableno:" + tableno);
                var order = ServiceProxy.Create<IOrderTempService>().GetOrderTempMasterByBillNo(new DiningTableModel { Billno = billno, Tableno = tableno, Tablename = tableno });
                if (order == null || order.Tables.Count == 0)
                {
                    return new APIResult { State = false, Msg = "账单不存在！" };
                }
                if (MobileCofingContext.Current.MobileConfig.DownloadSetting.IsOfflinePrintTotal)
                {
                    Print(order);
                    return new APIResult { State = false, Msg = "已提交线下打印" };
                }
                return new APIResult { State = true, Data = GetDishPrintData(order) };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = "补打总单失败:" + ex.Message };
            }
        }

        /// <summary>
        /// 交给收银端的工作(退款、离线单入账、支付客户端、券平台): 收银端返回 APIResult 的 JSON
        /// </summary>
        private static APIResult CallTill(Func<JObject, string> hook, string name, JObject param)
        {
            if (hook == null)
            {
                return new APIResult { State = false, Msg = name + "接口未实现" };
            }
            try
            {
                return JsonConvert.DeserializeObject<APIResult>(hook(param));
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = name + "失败:" + ex.Message };
            }
        }

        /// <summary>
        /// 订单退款(refundType 0 为订单退款), 由收银端退单并退回付款
        /// </summary>
        public APIResult RefundOrder(string payno, string refundType)
        {
            JObject param = new JObject { { "payno", payno }, { "refundType", refundType }, { "operId", JalviNo.SocketClient.JalviNoContext.GetOperId() } };
            return CallTill(NORVANIXHelper.RefundOrder, "退单", param);
        }

        /// <summary>
        /// 部分退款, 由收银端按菜品退款
        /// </summary>
        public APIResult PartRefundOrder(List<PartRefundDishModel> dishList)
        {
            if (dishList == null || dishList.Count == 0)
            {
                return new APIResult { State = false, Msg = "没有选择退款菜品" };
            }
            JObject param = new JObject { { "payno", dishList[0].payno }, { "dishList", JToken.FromObject(dishList) } };
            return CallTill(NORVANIXHelper.PartRefundOrder, "部分退单", param);
        }

        /// <summary>
        /// 上传离线订单(设备离线时已付款), 由收银端入账
        /// </summary>
        public APIResult UploadOfflineOrders(List<ConvertOfflineOrderModel> orderList)
        {
            JObject param = new JObject { { "orderList", JToken.FromObject(orderList ?? new List<ConvertOfflineOrderModel>()) } };
            return CallTill(NORVANIXHelper.UploadOfflineOrders, "上传离线订单", param);
        }

        /// <summary>
        /// 星食客支付历史订单: 收银端的支付客户端的记录
        /// </summary>
        public APIResult GetJalvinoPayHistoryOrder(string uuid)
        {
            return CallTill(NORVANIXHelper.GetPayHistoryOrder, "星食客支付历史订单", new JObject { { "payType", "Jalvino" }, { "uuid", uuid } });
        }

        /// <summary>
        /// 银商支付历史订单: 收银端的支付客户端的记录
        /// </summary>
        public APIResult GetUnionPayHistoryOrder(string uuid)
        {
            return CallTill(NORVANIXHelper.GetPayHistoryOrder, "银商支付历史订单", new JObject { { "payType", "UnionPay" }, { "uuid", uuid } });
        }

        public APIResult QueryTcDishTicket(string ticketBarcode)
        {
            return CallTill(NORVANIXHelper.GroupTicket, "团餐菜品券查询", new JObject { { "action", "QueryTcDishTicket" }, { "ticketBarcode", ticketBarcode } });
        }

        public APIResult TcDishTicketPay(List<TCTicketModel> dataList)
        {
            return CallTill(NORVANIXHelper.GroupTicket, "团餐菜品券支付", new JObject { { "action", "TcDishTicketPay" }, { "dataList", JToken.FromObject(dataList ?? new List<TCTicketModel>()) } });
        }

        public APIResult TiktokGroupTicketPay(string ticket_code, string table_no, string billno)
        {
            return CallTill(NORVANIXHelper.GroupTicket, "团购券验证", new JObject { { "action", "TiktokGroupTicketPay" }, { "ticket_code", ticket_code }, { "table_no", table_no }, { "billno", billno } });
        }

        public APIResult QueryTiktokVouchers(string ticket_code)
        {
            return CallTill(NORVANIXHelper.GroupTicket, "抖音券核销查询", new JObject { { "action", "QueryTiktokVouchers" }, { "ticket_code", ticket_code } });
        }

        public APIResult TiktokVouchersVerify(TiktokVoucherParamModel paramModel)
        {
            return CallTill(NORVANIXHelper.GroupTicket, "抖音券核销", new JObject { { "action", "TiktokVouchersVerify" }, { "paramModel", paramModel == null ? null : JToken.FromObject(paramModel) } });
        }

        /// <summary>
        /// 查询美团券信息: 总部的团购券服务验券
        /// </summary>
        public APIResult QueryMeiTuanVoucherInfo(string coupon_code, string coupon_type)
        {
            try
            {
                bool isVoucher;
                string message;
                int count;
                decimal couponBuyPrice, dealPrice, ticketMarketPrice;
                var service = ServiceProxy.Create<IMTGroupPackageService>(ClientConfig.Current.ServerAddress);
                bool ok = service.ChecketTicket(ClientConfig.Current.BranchNo, coupon_code, out isVoucher, out message, out count, out couponBuyPrice, out dealPrice, out ticketMarketPrice);
                if (!ok)
                {
                    return new APIResult { State = false, Msg = message };
                }
                return new APIResult { State = true, Msg = message, Data = new { coupon_code, isVoucher, count, couponBuyPrice, dealPrice, ticketMarketPrice } };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = "查询美团券失败:" + ex.Message };
            }
        }
    }
}
