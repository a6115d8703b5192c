/*
 * Handles full-order refunds for a sale order and the gateway refunds they may need. FullRefund
 * loads the local pay-mode table and may first run ReturnSaleOrderOfMB for mobile orders, which
 * can change the cash-refund and all-mobile flags by reference. It then walks each pay item, sends
 * matching codes to MobileReturn (AuthorizePay.Run) or ICBCReturn (ICBCMisPInvoke.BankTrans),
 * negates the amounts and finally replaces the order's PayList. All three methods read operator
 * and pay settings from SysEnvironment, and ICBCReturn shares the static filePath.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.ICBCMis;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using GalriNex;
using DalreVo;
using EVMETOR.UnionPay;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using MellaFen.AuthorizePay;
using GLog = Evmetor.Client.WinApps.POS.SmartLog.GLog;
using BizCom = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        #region 生成交易单号，移动退款
        /// <summary>
        /// 生成交易单号，移动退款
        /// </summary>
        /// <param name="_payCode"></param>
        /// <param name="_data"></param>
        /// <param name="_orgPayAmount"></param>
        /// <returns></returns>
        public SQLResult<MobilePayReturnResult> MobileReturn(string _payCode, PayItemData _data, decimal _orgPayAmount)
        {
            // Builds a refund request for AuthorizePay.Run from the pay item and the login data,
            // with a newly generated trade number. It stops with an error message when pay
            // parameters are missing, trade-number generation reports an error, or anything in the
            // try block throws. Data is set only after Run returns without throwing.
            SQLResult<MobilePayReturnResult> sqlResult = new SQLResult<MobilePayReturnResult>();
            MobilePayReturnResult result = new MobilePayReturnResult();
            // Null or empty pay parameters end the call before a trade number is generated.
            Dictionary<string, string> payParms = SysEnvironment.PayParms;
            if (payParms == null || payParms.Count == 0)
            {
                sqlResult.ErrMessage = "获取不到该支付的配置数据";
                return sqlResult;
            }
            SQLResult<string> tradeNum = GenerateAuthorizePayTradeNo(_data.OrderNo);
            if (!string.IsNullOrEmpty(tradeNum.ErrMessage))
            {
                sqlResult.ErrMessage = "生成订单号异常";
                return sqlResult;
            }
            string orgbillno = _data.PayCardNo;
            string paymode = "";
            // With an underscore, only the second segment is sent as the original pay way, e.g.
            // "X_ABC" gives "ABC" and "A_B_C" gives "B"; without one, the whole code is sent.
            if (_data.PayMode.PayModeCode.Contains("_"))
            {
                paymode = _data.PayMode.PayModeCode.Split('_')[1];
            }
            else
            {
                paymode = _data.PayMode.PayModeCode;
            }

            DateTime orgtime = DateTime.Now;
            DateTime.TryParse(_data.UpdateTime, out orgtime);
            MellaFen.AuthorizePay.SupportedPayment payEnum = TransFromPayment(_payCode);
            CurrentPayViewModel viewModel = new CurrentPayViewModel();
            viewModel.AppName = SysEnvironment.SysProcedureName + SysEnvironment.SysVersionsNo;
            viewModel.CurrentPayment = payEnum;
            viewModel.OrderNo = tradeNum.Data;
            viewModel.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            viewModel.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            viewModel.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            viewModel.BranchName = SysEnvironment.LoginData.OperatorData.BranchName;
            viewModel.OperatorId = SysEnvironment.LoginData.OperatorData.UserId;
            viewModel.OperatorName = SysEnvironment.LoginData.OperatorData.UserName;
            viewModel.SaleWay = MellaFen.AuthorizePay.PosSaleWay.Barcode;
            viewModel.GoodName = "条码支付-pos-" + SysEnvironment.LoginData.OperatorData.TenantName + "-" + SysEnvironment.LoginData.OperatorData.BranchName;
            viewModel.PayAmount = -Math.Abs(_data.PayAmount);

            viewModel.AllowModifyPayAmount = false;
            viewModel.WriteOffEnabled = false;

            viewModel.CommunicationIdentityParams = payParms;
            viewModel.Barcode = "";
            viewModel.ShowOnHoverBox = false;
            viewModel.OrgTradeTime = orgtime;
            viewModel.OrgPayWay = paymode;
            viewModel.OrgPayAmount = -Math.Abs(_orgPayAmount);

            viewModel.OrgBillNo = orgbillno;
            viewModel.SelfClosing = true;
            CurrentPayResultViewModel currentPayResult = null;
            try
            {

                SmartLog.GLog.Instance.WriteLog(string.Format("思迅Pay退款:订单[{0}]交易单[{1}]金额[{2}]原单金额[{3}]付款方式[{4}]",
                  _data.OrderNo, viewModel.OrderNo, viewModel.PayAmount, viewModel.OrgPayAmount, _payCode), GLogEnum.MobileOrderLog);
                // The identity parameters are cleared only while the model is serialized for the
                // log, then restored. Run must come after the restore, or it would receive null
                // parameters.
                viewModel.CommunicationIdentityParams = null;
                SmartLog.GLog.Instance.WriteLog(string.Format("思迅Pay退款:{0}", JsonConvert.SerializeObject(viewModel)), GLogEnum.MobileOrderLog);
                viewModel.CommunicationIdentityParams = payParms;
                currentPayResult = AuthorizePay.Run(viewModel);
                SmartLog.GLog.Instance.WriteLog(string.Format("思迅Pay退款结构:{0}", JsonConvert.SerializeObject(currentPayResult)), GLogEnum.MobileOrderLog);
                sqlResult.Data=result;
            }
            catch (Exception ex)
            {
                // Any exception from logging or Run becomes the error message, and Data stays
                // null.
                sqlResult.ErrMessage = ex.Message;
            }
            return sqlResult;
        }
        #endregion
        /// <summary>
        /// The path depends on the process working directory. ICBCReturn deletes this file before
        /// each BankTrans call, so a file from an earlier call is not present when the call runs.
        /// </summary>
        private static string filePath = Directory.GetCurrentDirectory() + "\\ICBCMIS\\P_TackSingle.txt";

        #region 工行退款
        /// <summary>
        /// 工行退款
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public SQLResult<MobilePayReturnResult> ICBCReturn(PayItemData _data, decimal _orgPayAmount)
        {
            // Builds the InputModel in one of two ways. With a stored reference number, the
            // request uses the reference and, for earlier days, the terminal and date. Without
            // one, it uses the QR trade number and a four-character card suffix. A BankTrans
            // exception returns at once with the full exception text and no Data. Other exceptions
            // are logged, and Data is still set afterwards.
            SQLResult<MobilePayReturnResult> sqlResult = new SQLResult<MobilePayReturnResult>();
            MobilePayReturnResult result = new MobilePayReturnResult();
            try
            {
                string QRTradeNo = _data.PayCardNo;
                string retRefer = _data.ReferenceNo;
                string retTerNo = _data.TerminalNo;
                // This default is kept when PayQrCode is blank or shorter than four characters.
                string QRCardNo = "0000";

                InputModel model = new InputModel();
                // The amount is used as passed. FullRefund passes the item amount before it
                // negates it.
                model.amount = _orgPayAmount;
                if (!string.IsNullOrWhiteSpace(retRefer))
                {
                    // DateTime.Parse throws on an unparsable UpdateTime; the outer catch turns
                    // that into the error message.
                    DateTime dtRetDate = DateTime.Parse(_data.UpdateTime);

                    // Only calendar dates are compared. A payment yesterday at 23:50 refunded
                    // today at 00:10 gives Days = 1 and takes the cross-day branch, which adds the
                    // terminal and date. A date later than today gives a negative value and takes
                    // the same-day branch.
                    if ((DateTime.Now.Date - dtRetDate.Date).Days < 1)
                    {
                        model.old_reference = retRefer;
                    }
                    else
                    {
                        model.old_reference = retRefer;
                        model.TerNo = retTerNo;
                        model.old_date = dtRetDate;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_data.PayQrCode) && _data.PayQrCode.Length >= 4)
                    {
                        // Takes the last four characters, e.g. "ABCD1234" gives "1234".
                        QRCardNo = _data.PayQrCode.Substring(_data.PayQrCode.Length - 4, 4);
                    }
                    model.QRTradeNo = QRTradeNo;
                    model.QRCardNo = QRCardNo;
                }

                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                int ret = -9999;
                try
                {
                    response = ICBCMisPInvoke.BankTrans(model, out ret);
                }
                catch (Exception ex)
                {
                    sqlResult.ErrMessage = "工行退款失败：" + ex.ToString();
                    return sqlResult;
                }
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = ex.Message;
                GLog.Instance.WriteLog("工行退款失败" + ex.Message, GLogEnum.MobileOrderLog);
            }
            sqlResult.Data = result;
            return sqlResult;
        }
        #endregion

        #region 退单退款
        /// <summary>
        /// 退单退款（全单退款）
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_returnPayByRmb">True：混合支付的订单，使用现金退款，不退到挂支付里。</param>
        /// <returns></returns>
        public SQLResult<object> FullRefund(SaleOrderData _data, bool _returnPayByRmb = false)
        {
            // Rewrites the order's pay list into negative refund items after any gateway refunds.
            // It returns early on the first failure; by then the items already visited have been
            // changed in place, and _data.SaleAmount may have changed too.
            SQLResult<object> sqlResult = new SQLResult<object>();
            List<PayItemData> payList = new List<PayItemData>();
            PayModeProxy payModeProxy = new PayModeProxy();
            PayModeQuery payModeQuery = new PayModeQuery();
            // The local pay modes are loaded once and used to re-resolve each item's PayMode by
            // code. If the query fails, nothing has been refunded or changed yet.
            SQLResult<List<PayModeData>> payModeSQLResult = payModeProxy.Select(payModeQuery);
            if (!string.IsNullOrEmpty(payModeSQLResult.ErrMessage))
            {
                sqlResult.ErrMessage = "退款失败，查询本地支付方式时出现异常：" + payModeSQLResult.ErrMessage;
                return sqlResult;
            }
            Boolean ALLMobileFlag = false;
            // Mobile orders are detected by FromType or by "MB" in the order number.
            // ReturnSaleOrderOfMB runs only when a cash refund was not requested, and it may set
            // ALLMobileFlag and _returnPayByRmb for the checks below.
            if (_data.FromType == BizCom.OrderFromType.Mobile || _data.OrderNo.Contains("MB"))
            {
                if (!_returnPayByRmb)
                {
                    SQLResult<object> RefundRes = this.ReturnSaleOrderOfMB(_data, ref ALLMobileFlag, ref _returnPayByRmb);
                    if (!string.IsNullOrWhiteSpace(RefundRes.ErrMessage))
                    {
                        SmartLog.GLog.Instance.WriteLog("手机订单[" + _data.OrderNo + "]退款失败,原因：" + RefundRes.ErrMessage,
                              GLogEnum.MobileOrderLog);
                        sqlResult.ErrMessage = RefundRes.ErrMessage ?? "";
                        return sqlResult;
                    }
                }
            }

            // This check uses _returnPayByRmb after ReturnSaleOrderOfMB may have changed it. It
            // rejects the order before any item refund is attempted.
            if (_data.PayList.Any(f => f.PayMode.PayModeCode.Equals("CCB")) && !_returnPayByRmb)
            {
                sqlResult.ErrMessage = "建行龙支付只能退现金,请确认。";
                return sqlResult;
            }

            foreach (var _payItem in _data.PayList)
            {
                // Items whose action is not Pay, HM or ChangePay skip the gateway refunds and keep
                // their own pay code. Example: SaleAmount 100 with an item of 5 gives SaleAmount
                // 105 and an item of -5. FirstOrDefault leaves PayMode null when the code is not
                // in the local table.
                if (_payItem.PayAction != BizCom.PayAction.Pay
                    && _payItem.PayAction != BizCom.PayAction.HM && _payItem.PayAction != BizCom.PayAction.ChangePay)
                {
                    _data.SaleAmount += _payItem.PayAmount;//因为后面又对PayItem.PayAmount进行取负，这里是为了加回，得到payItem的负数值
                    _payItem.PayAmount = -_payItem.PayAmount;
                    _payItem.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _payItem.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    _payItem.PayMode = payModeSQLResult.Data.Where(p => p.PayModeCode == _payItem.PayMode.PayModeCode).FirstOrDefault();
                    payList.Add(_payItem);
                    continue;
                }
                var payCode = _payItem.PayMode.PayModeCode;   //获取付款方式类型
                var payName = _payItem.PayMode.PayModeName;   //获取付款方式名称
                // Gateway refunds happen only when the order is neither refunded as cash nor
                // flagged as all-mobile by ReturnSaleOrderOfMB. Both code checks are applied to
                // each item.
                if (!_returnPayByRmb && !ALLMobileFlag)
                {
                    // Codes found in _paycode are refunded through MobileReturn, using the item
                    // amount before it is negated.
                    if (_paycode.Contains(_payItem.PayMode.PayModeCode))
                    {
                        SmartLog.GLog.Instance.WriteLog(string.Format("订单[{0}]移动退款", _data.OrderNo),
                           GLogEnum.MobilePayLog);
                        SQLResult<MobilePayReturnResult> mobileReturnResult = MobileReturn(payCode, _payItem, _payItem.PayAmount);
                        if (!string.IsNullOrEmpty(mobileReturnResult.ErrMessage))
                        {
                            SmartLog.GLog.Instance.WriteLog(payName + "退款失败" + mobileReturnResult.ErrMessage, GLogEnum.MobileOrderLog);
                            sqlResult.ErrMessage = payName + "退款失败" + mobileReturnResult.ErrMessage;
                            return sqlResult;
                        }
                    }

                    if ("GH".Equals(_payItem.PayMode.PayModeCode))
                    {
                        SmartLog.GLog.Instance.WriteLog(string.Format("订单[{0}]工行退款", _data.OrderNo), GLogEnum.ICBCLog);
                        SQLResult<MobilePayReturnResult> icbcReturnResult = ICBCReturn(_payItem, _payItem.PayAmount);
                        if (!string.IsNullOrEmpty(icbcReturnResult.ErrMessage))
                        {
                            sqlResult.ErrMessage = "订单[" + _data.OrderNo + "]工行退款退款失败" + icbcReturnResult.ErrMessage;
                            return sqlResult;
                        }
                    }
                }
                PayItemData payItemData1 = _payItem;
                // Both 30 and -30 become -30.
                payItemData1.PayAmount = -Math.Abs(_payItem.PayAmount);
                payItemData1.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                payItemData1.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;

                if (((payCode.Equals("CCB")) || _returnPayByRmb) && (!payCode.Equals("COU")))//优惠券退单不退现金
                {
                    payCode = "CAS";
                }
                if (_returnPayByRmb && (payCode.Equals("COU")))
                {
                    payCode = "CAS";
                }
                // payCode was copied before the remap, so this lookup uses the remapped code. The
                // result is null if the local table lacks that code.
                payItemData1.PayMode = payModeSQLResult.Data.Where(p => p.PayModeCode == payCode).FirstOrDefault();
                payList.Add(_payItem);
            }
            // The new list keeps the original item order. On success the returned result carries
            // no Data, only an empty error message.
            _data.PayList = payList;
            return sqlResult;
        }
        #endregion
    }
}
