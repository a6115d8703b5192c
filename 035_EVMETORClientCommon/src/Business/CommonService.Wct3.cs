using System;
using System.Data;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using JalviNo.Dinner.SocketMiddleware.Model;

namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// 出餐进度:近期待出菜品数,及某单之前待出的菜品数
    /// </summary>
    public class OutModelData
    {
        public decimal dishcount { get; set; }
        public string dishcountMsg { get; set; }
        public decimal beforecount { get; set; }
        public string beforecountMsg { get; set; }
    }

    /// <summary>
    /// 微餐厅3(线上点单)用的公共服务
    /// </summary>
    public partial class CommonService
    {
        private static IDatabaseHelper StaticDbHelper
        {
            get
            {
                if (_staticDbHelper == null)
                {
                    _staticDbHelper = CreateLocalDbHelper();
                }
                return _staticDbHelper;
            }
        }

        /// <summary>
        /// 取餐号:收银设置的线上(OnFoodNo)或线下取餐号前缀 + prefix + 当日流水(按 numType 在 base_BillNo 累加,
        /// 从设定的起始号开始,补足设定位数)
        /// </summary>
        public string GenerateNumForGetFoodNo(string numType, string billno, string prefix)
        {
            var setting = CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
            bool online = numType == SheetTypeData.OnFoodNo;
            string code = online ? setting.OnGetFoodNoPrefixCode : setting.OffGetFoodNoPrefixCode;
            int length = online ? setting.OnGetFoodNoCodeLenth : setting.OffGetFoodNoCodeLenth;
            int start = online ? setting.OnGetFoodNoCodeStart : setting.OffGetFoodNoCodeStart;
            int index = NextBillNoIndex(_localDbHelper, numType, 1, Math.Max(start, 1));
            Logger.WriteWCT3Log($"取餐号 单号[{billno}] 类型[{numType}]：{index}");
            return (code ?? "") + (prefix ?? "") + index.ToString().PadLeft(Math.Max(length, 1), '0');
        }

        /// <summary>
        /// 按类别(如 "BC" 菜品条码、"ZQ" 取餐号)在 base_BillNo 的当日流水上取 count 个号(至少 1 个),
        /// 返回取到的最后一个号
        /// </summary>
        public string GenerateWCT3GetFoodNo(string numType, int count)
        {
            int index = NextBillNoIndex(_localDbHelper, numType, Math.Max(count, 1), 1);
            return index.ToString();
        }

        /// <summary>
        /// 厨打数据发送失败:单据中要厨打的菜品(标记不为 0)标为 2(厨打失败或未厨打)
        /// </summary>
        public static void UpdateKichenPrintError(string billno)
        {
            try
            {
                foreach (string table in new[] { "selrofen_u_tmp_orderdish", "selrofen_u_orderdish" })
                {
                    StaticDbHelper.ExecuteNonQuery("update " + table + " set ch_kitchenPrintFlag = '2' where ch_billno = @billno and coalesce(ch_kitchenPrintFlag, '') <> '0'", CommandType.Text,
                        StaticDbHelper.CreateParameter("@billno", billno));
                }
                Logger.WriteKitchenPrintLogs($"单号[{billno}]厨打数据发送失败,菜品标为未厨打");
            }
            catch (Exception ex)
            {
                Logger.WriteKitchenPrintLogs(ex.Message);
            }
        }

        /// <summary>
        /// 线上订单记在当前登录的操作员名下
        /// </summary>
        public static OperatorModel GetWct3Operator()
        {
            return OperatorModel.Instance;
        }

        /// <summary>
        /// 微信支付子商户号(系统参数 wct3_sub_mch_id)
        /// </summary>
        public static string GetWct3WxSubMchId()
        {
            var value = StaticDbHelper.ExecuteQueryAsSingle("select vch_value from selrofen_sys_parameter where vch_parameter = @parameter", CommandType.Text,
                StaticDbHelper.CreateParameter("@parameter", "wct3_sub_mch_id"));
            return value == null || value == DBNull.Value ? "" : value.ToString().Trim();
        }

        /// <summary>
        /// 检查总部登记的本店微餐厅登录账号,没有时记日志
        /// </summary>
        public static void CheckWct3LoginInfo()
        {
            try
            {
                var info = ServiceProxy.Create<ISysParameterService>(ClientConfig.Current.ServerAddress).GetWctLoginUserInfo(ClientConfig.Current.BranchNo);
                if (info == null || info.Rows.Count == 0)
                {
                    Logger.WriteWCT3Log($"门店[{ClientConfig.Current.BranchNo}]未登记微餐厅3登录账号");
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("检查微餐厅3登录账号失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 会员消费送礼:会员单结账后交总部按营销方案送礼(doType、ch_location 由调用方给)
        /// </summary>
        public static void CostSendGiftGiving(string payAmount, string doType, string location, OrderMasterModel order, CheckoutMasterModel checkout)
        {
            if (checkout == null || checkout.VipMember == null || string.IsNullOrEmpty(checkout.VipMember.Memberno))
            {
                return;
            }
            try
            {
                var payway = checkout.Details == null ? "" : string.Join(",", checkout.Details.Select(d => d.PayMode == null ? "" : d.PayMode.Paymodeno).Distinct());
                ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).CostSendGiftGiving("", "", checkout.VipMember.Memberno, checkout.Cost, checkout.Due,
                    checkout.Billno, checkout.Payno, payway, payAmount, ClientConfig.Current.PosNo, doType, location, ClientConfig.Current.BranchNo,
                    OperatorModel.Instance == null ? "" : OperatorModel.Instance.VchOperID);
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("消费送礼失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 桌边结账后经总部通知服务员
        /// </summary>
        public static void PushCheckoutMessage(OrderMasterModel order, CheckoutMasterModel checkout)
        {
            try
            {
                var company = ClientConfig.Current.OwnerBranch == null ? "" : ClientConfig.Current.OwnerBranch.VchCompany;
                ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).PushCheckoutMessageToWaiter(order, company, checkout);
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("结账通知服务员失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 出餐进度:近 minute 分钟内点的、待出(selrofen_u_out 的 num_num - num_out)的菜品数;
        /// 给了单号时另算该单最早点菜之前待出的菜品数
        /// </summary>
        public static OutModelData GetOutModelData(int minute, string orderno)
        {
            DateTime since = DateTime.Now.AddMinutes(-minute);
            object count = StaticDbHelper.ExecuteQueryAsSingle("select sum(coalesce(num_num,0) - coalesce(num_out,0)) from selrofen_u_out where dt_operdate >= @since", CommandType.Text,
                StaticDbHelper.CreateParameter("@since", since));
            var data = new OutModelData { dishcount = count == null || count == DBNull.Value ? 0 : Convert.ToDecimal(count) };
            data.dishcountMsg = $"当前有{data.dishcount:0.##}道菜品正在制作";
            if (!string.IsNullOrEmpty(orderno))
            {
                object before = StaticDbHelper.ExecuteQueryAsSingle(@"select sum(coalesce(num_num,0) - coalesce(num_out,0)) from selrofen_u_out
                    where dt_operdate >= @since and dt_operdate < (select min(dt_operdate) from selrofen_u_out where ch_billno = @billno)", CommandType.Text,
                    StaticDbHelper.CreateParameter("@since", since), StaticDbHelper.CreateParameter("@billno", orderno));
                data.beforecount = before == null || before == DBNull.Value ? 0 : Convert.ToDecimal(before);
                data.beforecountMsg = $"您前面还有{data.beforecount:0.##}道菜品";
            }
            return data;
        }

        /// <summary>
        /// 美团团购券菜品暂结:券要在美团核销,美团平台这里没有,暂结不做,单子退回
        /// </summary>
        public static APIResult MeiTuanPreCheckout(OrderTempMasterModel order, out OrderMasterModel orderMaster, out CheckoutMasterModel checkoutMaster, string payModeNo)
        {
            orderMaster = null;
            checkoutMaster = null;
            return new APIResult { State = false, Msg = "美团团购券菜品暂结不可用" };
        }

        /// <summary>
        /// 抖音团购券菜品暂结:券要在抖音核销,抖音平台这里没有,暂结不做,单子退回
        /// </summary>
        public static APIResult TikTokPreCheckout(OrderTempMasterModel order, out OrderMasterModel orderMaster, out CheckoutMasterModel checkoutMaster, string payModeNo)
        {
            orderMaster = null;
            checkoutMaster = null;
            return new APIResult { State = false, Msg = "抖音团购券菜品暂结不可用" };
        }
    }
}
