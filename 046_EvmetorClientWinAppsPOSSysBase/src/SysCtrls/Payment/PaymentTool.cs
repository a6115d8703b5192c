using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Newtonsoft.Json;
using MellaFen.AuthorizePay;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// Payment helpers of the pay screens: the pay mode list, the scanned-code (mobile) pay
    /// through the authorization pay client, and the refunds of 043's WebOrderProxy.
    /// </summary>
    public static class PaymentTool
    {
        /// <summary>
        /// The shop's pay modes that the till shows (IsVisible "true"), as the settings cache holds
        /// them.
        /// </summary>
        public static List<PayModeData> GetPayModeList()
        {
            return SystemParmProxy.payModeDataList.Where(x => x.IsVisible != null && x.IsVisible.ToLower() == "true").ToList();
        }

        /// <summary>
        /// 移动支付：条码支付（付款码为空时由支付窗口扫码）
        /// </summary>
        public static SQLResult<MobilePayReturnResult> MobilePay(string payModeCode, decimal payAmount, string orderNo, IWin32Window owner, bool needQuery = true, string payCode = "")
        {
            SQLResult<MobilePayReturnResult> sqlResult = new SQLResult<MobilePayReturnResult>();
            Dictionary<string, string> payParms = SysEnvironment.PayParms;
            if (payParms == null || payParms.Count == 0)
            {
                sqlResult.ErrMessage = "获取不到该支付的配置数据";
                return sqlResult;
            }
            SQLResult<string> tradeNum = new WebBaseMobileShopProxy().GenerateAuthorizePayTradeNo();
            if (!string.IsNullOrEmpty(tradeNum.ErrMessage))
            {
                sqlResult.ErrMessage = "生成订单号异常";
                return sqlResult;
            }
            CurrentPayViewModel viewModel = new CurrentPayViewModel();
            viewModel.AppName = SysEnvironment.SysProcedureName + SysEnvironment.SysVersionsNo;
            viewModel.CurrentPayment = WebOrderProxy.TransFromPayment(payModeCode);
            viewModel.OrderNo = tradeNum.Data;
            viewModel.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            viewModel.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            viewModel.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            viewModel.BranchName = SysEnvironment.LoginData.OperatorData.BranchName;
            viewModel.OperatorId = SysEnvironment.LoginData.OperatorData.UserId;
            viewModel.OperatorName = SysEnvironment.LoginData.OperatorData.UserName;
            viewModel.SaleWay = PosSaleWay.Barcode;
            viewModel.GoodName = "条码支付-pos-" + SysEnvironment.LoginData.OperatorData.TenantName + "-" + SysEnvironment.LoginData.OperatorData.BranchName;
            viewModel.PayAmount = Math.Abs(payAmount);
            viewModel.AllowModifyPayAmount = false;
            viewModel.WriteOffEnabled = false;
            viewModel.Barcode = payCode ?? "";
            viewModel.ShowOnHoverBox = false;
            viewModel.SelfClosing = true;
            try
            {
                GLog.Instance.WriteLog(string.Format("移动支付:订单[{0}]交易单[{1}]金额[{2}]付款方式[{3}]", orderNo, viewModel.OrderNo, viewModel.PayAmount, payModeCode), GLogEnum.MobilePayLog);
                GLog.Instance.WriteLog(string.Format("移动支付:{0}", JsonConvert.SerializeObject(viewModel)), GLogEnum.MobilePayLog);
                viewModel.CommunicationIdentityParams = payParms;
                CurrentPayResultViewModel payResult = AuthorizePay.Run(viewModel);
                GLog.Instance.WriteLog(string.Format("移动支付结果:{0}", JsonConvert.SerializeObject(payResult)), GLogEnum.MobilePayLog);
                MobilePayReturnResult result = new MobilePayReturnResult();
                result.DialogResult = payResult == null ? DialogResult.Cancel : payResult.DialogResult;
                result.OutTenantRealBillNo = viewModel.OrderNo;
                result.OutPayWay = payModeCode;
                result.OutTradeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sqlResult.Data = result;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("订单[{0}]移动支付失败:{1}", orderNo, ex.Message), GLogEnum.MobilePayLog);
                sqlResult.ErrMessage = ex.Message;
            }
            return sqlResult;
        }

        /// <summary>
        /// 订单移动支付：付款成功后记入支付并结账，再执行 AfterShowDialog；失败或取消执行 CancelDialog
        /// </summary>
        public static void MobilePay(SaleOrderData order, string payModeCode, Form maskForm, MobilePayParameters parameters, string payCode)
        {
            parameters.BeforeShowDialog?.Invoke(order, EventArgs.Empty);
            decimal amount = decimal.Parse(Math.Round(order.SaleAmount - order.PayAmount, 2).ToString());
            SQLResult<MobilePayReturnResult> result = MobilePay(payModeCode, amount, order.OrderNo, parameters.CallerForm ?? maskForm, true, payCode);
            if (!string.IsNullOrWhiteSpace(result.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(result.ErrMessage);
                parameters.CancelDialog?.Invoke(order, EventArgs.Empty);
                return;
            }
            if (result.Data.DialogResult != DialogResult.OK)
            {
                parameters.CancelDialog?.Invoke(order, EventArgs.Empty);
                return;
            }
            PayItemData item = new PayItemData();
            item.OrderId = order.OrderId;
            item.OrderNo = order.OrderNo;
            item.TenantId = SysEnvironment.TenantData.TenantId;
            item.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            item.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
            item.PayAction = PayAction.Pay;
            item.PayMode = SystemParmProxy.payModeDataList.FirstOrDefault(x => x.PayModeCode == result.Data.OutPayWay) ?? new PayModeData() { PayModeCode = result.Data.OutPayWay };
            item.PayAmount = amount;
            item.PayCardNo = result.Data.OutTenantRealBillNo ?? "";
            item.PayQrCode = payCode ?? "";
            item.Memo = "";
            item.MemberId = order.MemberId;
            item.PayFromType = order.FromType.ConvertToPayFrom();
            order.PayList.Add(item);
            SQLResult<SaleOrderData> save = new SaleOrderProxy().SaveToOffline(order, false);
            if (!string.IsNullOrEmpty(save.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(save.ErrMessage);
                if (save.Data == null)
                {
                    return;
                }
            }
            parameters.AfterShowDialog?.Invoke(order, EventArgs.Empty);
        }

        /// <summary>
        /// 移动支付原路退款
        /// </summary>
        public static SQLResult<MobilePayReturnResult> MobileReturn(string payModeCode, PayItemData payItem, decimal orgPayAmount, Form owner)
        {
            return new WebOrderProxy().MobileReturn(payModeCode, payItem, orgPayAmount);
        }

        /// <summary>
        /// 工行退款
        /// </summary>
        public static SQLResult<MobilePayReturnResult> ICBCReturn(PayItemData payItem, decimal orgPayAmount)
        {
            return new WebOrderProxy().ICBCReturn(payItem, orgPayAmount);
        }
    }
}
