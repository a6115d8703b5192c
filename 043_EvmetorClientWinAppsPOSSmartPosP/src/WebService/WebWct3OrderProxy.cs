/*
 * Handles WCT3 web orders at the POS through two channels: remote calls on PBWebBrowserProxy and
 * the local desk tables reached through the inherited desk proxy. Confirming or cancelling an
 * order calls the remote service with retries and then clears the table's WCT state locally.
 * Exception bills can be listed, dismissed, refunded or resent. Each of those actions first checks
 * that the bill still exists remotely and marks it done only after its own step succeeds. WX
 * refunds go through the AuthorizePay dialog, and other pay ways go through the member proxy.
 * Tenant, branch and operator are read once from the login data when the object is built.
 */
using WCT3;
using WCT3.PBWebBrowser;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using ObneNex;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalriNex;
using MellaFen.AuthorizePay;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public class WebWct3OrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// Remote client for every WCT3 call in this class; each call is given m_baseUrl plus the
        /// tenant and branch below.
        /// </summary>
        PBWebBrowserProxy m_browserProxy = new PBWebBrowserProxy();
        SaleOrderProxy m_orderProxy = new SaleOrderProxy();
        /// <summary>
        /// These readonly values are captured from configuration and login data when the instance
        /// is constructed, so an instance must be created after login and will not see a later
        /// change of operator or branch.
        /// </summary>
        readonly string m_baseUrl = SysConfig.WctbaseUrl;
        readonly string m_websocketurl = SysConfig.Wctwebsocketurl;
        readonly long m_tenantId = SysEnvironment.LoginData.OperatorData.TenantId;
        readonly long m_branchId = SysEnvironment.LoginData.OperatorData.BranchId;
        readonly string m_operCode = SysEnvironment.LoginData.OperatorData.UserCode.ToString();

        private readonly TakeawayProxy m_takeawayProxy = new TakeawayProxy();

        private readonly MemberProxy m_memberProxy = new MemberProxy();

        public WebWct3OrderProxy()
            : base()
        {

        }

        /// <summary>
        /// 获取待确认订单（台位左上角小红点需要设置）
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public SQLResult<List<WctWaitConfirmOrderData>> GetToBeConfirmedOrder(string billNo = "")
        {
            // The billNo argument does not reach the query; pending orders come from the local
            // desk table filtered only by tenant and the "wct-order" action.
            var result = new SQLResult<List<WctWaitConfirmOrderData>>();
            DeskQuery model = new DeskQuery();

            model.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            model.Action = "wct-order";
            var wctOrderDeskResult = m_deskProxy.SelectWctOrder(model);
            // On a desk error only ErrMessage is set and Data stays null, so callers must check
            // ErrMessage before using Data.
            if (!wctOrderDeskResult.ErrMessage.IsEmpty())
            {
                result.ErrMessage = wctOrderDeskResult.ErrMessage;
                return result;
            }

            result.Data = wctOrderDeskResult.Data;

            return result;
        }

        /// <summary>
        /// 请求单张确认订单菜品明细
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public SQLResult<object> GetOrderDish(string tableno)
        {
            SQLResult<object> result = new SQLResult<object>();

            // The confirmed order for one table is read from the remote cache, and its Data is
            // passed back as an untyped object, as the service returned it.
            WCT3.PBWebBrowser.APIResult apiResult = m_browserProxy.GetCacheConfimOrder(m_baseUrl, m_tenantId, m_branchId, tableno);
            if (!apiResult.Msg.IsEmpty())
            {
                result.ErrMessage = apiResult.Msg;
                return result;
            }

            result.Data = apiResult.Data;

            return result;
        }

        /// <summary>
        /// 取消wct订单（包含两处，先接口操作，再操作本地，避免数据上的冲突）
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> CancelOrder(string tableno)
        {
            // The remote cancel runs on a background task that is neither awaited nor checked, so
            // its outcome, including all retries, never reaches the caller.
            Task.Factory.StartNew(() =>
            {
                this.CancelWctOrder(tableno);
            });
            // The returned result therefore reflects only the local desk update, which can finish
            // before or after the remote cancel.
            return this.DelWaitConfirmOrder(tableno);
        }

        /// <summary>
        /// 数据确认确认wct订单
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public SQLResult<bool> ConfirmOrderWct3(string tableno)
        {
            // Reading Result blocks this thread until ConfirmWctOrder finishes all its retries, so
            // the confirm runs in order, before the local cleanup.
            var confirmTask = Task.Factory.StartNew(() =>
            {
                return this.ConfirmWctOrder(tableno);
            });
            // The table's pending state is cleared only after the remote confirm succeeds, so a
            // failed confirm leaves the order pending locally and it can be tried again.
            if (!confirmTask.Result)
            {
                return new SQLResult<bool>() { Data = false, ErrMessage = "确认订单失败" };
            }
            return this.DelWaitConfirmOrder(tableno);
        }

        #region 异常订单处理

        /// <summary>
        /// 查询异常桌单
        /// </summary>
        /// <returns></returns>
        public SQLResult<object> GetExceptionOrder()
        {
            SQLResult<object> result = new SQLResult<object>();

            // An empty order number is passed so that the service returns all exception bills of
            // this tenant and branch rather than one.
            WCT3.PBWebBrowser.APIResult apiResult = m_browserProxy.GetErrorBills(m_baseUrl, m_tenantId, m_branchId, "");
            if (!apiResult.Msg.IsEmpty())
            {
                result.ErrMessage = apiResult.Msg;
                return result;
            }

            result.Data = apiResult.Data;

            return result;
        }

        /// <summary>
        /// 消除异常订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public SQLResult<bool> RemoveExceptionOrder(string orderNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = true;

            // The bill is looked up again remotely so that a bill already handled elsewhere is
            // reported instead of being acted on blindly.
            JToken errorBill = this.ExistErrorBills(orderNo);
            if (errorBill == null)
            {
                result.Data = false;
                result.ErrMessage = "未找到需要消除的异常订单，请刷新列表后重新操作";
                return result;
            }

            // Dismissing only marks the bill as handled remotely; no refund or resend is made,
            // which is how this differs from InitiateReturn and InitiateCheckOut.
            WCT3.PBWebBrowser.APIResult apiResult = m_browserProxy.SetErrorBillSuccess(m_baseUrl, m_tenantId, m_branchId, orderNo);

            if (!apiResult.Msg.IsEmpty())
            {
                result.Data = false;
                result.ErrMessage = apiResult.Msg;
                return result;
            }

            return result;
        }

        /// <summary>
        /// 异常订单发起退款
        /// </summary>
        /// <param name="orderNo">单号</param>
        /// <returns></returns>
        public SQLResult<bool> InitiateReturn(string orderNo)
        {
            var result = new SQLResult<bool>();
            result.Data = true;

            #region 判断订单存在

            Newtonsoft.Json.Linq.JToken errorBill = this.ExistErrorBills(orderNo);
            if (errorBill == null)
            {
                result.Data = false;
                result.ErrMessage = "未找到需要退单的异常订单，请刷新列表后重新操作";
                return result;
            }

            #endregion 判断订单存在

            // The original trade time is taken from the order number's leading characters, and it
            // falls back to the current time if that text does not parse.
            DateTime orderDateTime = this.GetErrorBillTime(orderNo);
            String billno = this.JConvert<String>(errorBill["billno"]);
            String out_trade_no = this.JConvert<String>(errorBill["out_trade_no"]);
            // JConvert turns missing or unparsable fields into defaults, so a bill without
            // total_amount gives 0 here, and the WX refund then stops on its zero-amount check.
            decimal total_amount = this.JConvert<decimal>(errorBill["total_amount"]);
            //退款
            if (this.JConvert<string>(errorBill["pay_way"]) == "WX")
            {
                result = this.WXReturn(out_trade_no, orderDateTime, total_amount);
            }
            else
            {
                result = this.m_memberProxy.ErrorBillReturn(billno);
            }
            //退款失败直接返回
            if (!result.ErrMessage.IsEmpty())
            {
                result.Data = false;
                return result;
            }

            WCT3.PBWebBrowser.APIResult apiResult = m_browserProxy.SetErrorBillSuccess(m_baseUrl, m_tenantId, m_branchId, orderNo);
            if (!apiResult.Msg.IsEmpty())
            {
                result.Data = false;
                result.ErrMessage = apiResult.Msg;
                return result;
            }

            // Data here is the refund result's Data, because result was replaced by the refund
            // call above.
            return result;
        }

        /// <summary>
        /// 异常订单发起重新结算
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public SQLResult<bool> InitiateCheckOut(string orderNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = true;

            // The same existence check as in the other exception actions guards the resend against
            // a bill that is already gone.
            if (this.ExistErrorBills(orderNo) == null)
            {
                result.Data = false;
                result.ErrMessage = "未找到需要消除的异常订单，请刷新列表后重新操作";
                return result;
            }

            // Order matters: the bill is resent for settlement first and marked handled only if
            // the resend is accepted, so a failed resend keeps it visible as an exception.
            WCT3.PBWebBrowser.APIResult apiResult = m_browserProxy.ReSendErrorBill(m_baseUrl, m_tenantId, m_branchId, orderNo);
            if (!apiResult.Msg.IsEmpty())
            {
                result.Data = false;
                result.ErrMessage = apiResult.Msg;
                return result;
            }

            // If the resend succeeded but this marking fails, the error is reported although the
            // bill was already resent.
            apiResult = m_browserProxy.SetErrorBillSuccess(m_baseUrl, m_tenantId, m_branchId, orderNo);
            if (!apiResult.Msg.IsEmpty())
            {
                result.Data = false;
                result.ErrMessage = apiResult.Msg;
                return result;
            }
            return result;
        }

        #endregion 异常订单处理

        #region 业务模块

        /// <summary>
        /// 取消wct订单（包含三次重试）
        /// </summary>
        /// <returns></returns>
        private Boolean CancelWctOrder(string tableno)
        {
            // Retry loop: with currncount starting at 0, the call runs at most four times (counts
            // 1 to 4), because the loop continues while the count is still 3 or less. A 300 ms
            // pause follows every failure, including the last one. Success is taken from an empty
            // Msg on the final attempt.
            Boolean result = true;

            int currncount = 0;
            WCT3.PBWebBrowser.APIResult apiResult = new WCT3.PBWebBrowser.APIResult();
            do
            {
                currncount++;
                apiResult = m_browserProxy.CancelCacheConfimOrder(m_baseUrl, m_websocketurl, m_tenantId, m_branchId, tableno);
                if (!apiResult.Msg.IsEmpty())
                {
                    System.Threading.Thread.Sleep(300);
                }
            } while (!apiResult.Msg.IsEmpty() && currncount <= 3);

            if (!apiResult.Msg.IsEmpty())
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 确认wct订单（包含三次重试）
        /// </summary>
        /// <returns></returns>
        private Boolean ConfirmWctOrder(string tableno)
        {
            // Same retry pattern as CancelWctOrder, with up to four attempts and a 500 ms pause
            // after each failure; the operator code is also sent so the service can record who
            // confirmed the order.
            Boolean result = true;

            int currncount = 0;
            WCT3.PBWebBrowser.APIResult apiResult = new WCT3.PBWebBrowser.APIResult();
            do
            {
                currncount++;
                apiResult =
                    m_browserProxy.ConfimOrder(m_baseUrl, m_websocketurl, m_tenantId, m_branchId, tableno, m_operCode);
                if (!apiResult.Msg.IsEmpty())
                {
                    System.Threading.Thread.Sleep(500);
                }
            } while (!apiResult.Msg.IsEmpty() && currncount <= 3);

            if (!apiResult.Msg.IsEmpty())
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 从wct更新订单表删除待提醒确认订单.
        /// </summary>
        /// <returns></returns>
        private SQLResult<bool> DelWaitConfirmOrder(string tableno)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = true;
            // The tableno argument is treated as a desk name, and every desk matching it is
            // updated together.
            List<DeskData> deskdata = this.GetTableByDeskName(tableno);
            if (deskdata == null || deskdata.Count == 0)
            {
                result.Data = false;
                result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableno);
                return result;
            }
            // Setting DeskWctState.None clears the pending-order mark on these desks; if it fails,
            // the desk error text is replaced by a fixed message.
            var result1 = m_deskProxy.UpdataWctState(deskdata, DeskWctState.None);
            if (!result1.ErrMessage.IsEmpty())
            {
                result.Data = false;
                result.ErrMessage = "删除待确认订单失败";
                return result;
            }
            // The shared cache flag is set only after the state update succeeds, so a failure
            // leaves the cache untouched.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        private JToken ExistErrorBills(String orderNo)
        {
            // Asks the service for exception bills filtered by this order number and returns the
            // first entry, or null when the returned array is empty; callers use null to mean the
            // bill no longer exists.
            return JArray.FromObject(this.m_browserProxy.GetErrorBills(this.m_baseUrl, this.m_tenantId, this.m_branchId, orderNo).Data).FirstOrDefault();
        }

        #region 微信退款
        /// <summary>
        /// 微信异常订单退款(采用silent支付)
        /// </summary>
        /// <param name="_outTradeNo"></param>
        /// <param name="_orgTime"></param>
        /// <param name="_orgPayAmount"></param>
        /// <returns></returns>
        public SQLResult<bool> WXReturn(String _outTradeNo, DateTime _orgTime, decimal _orgPayAmount)
        {
            // The refund is run through the AuthorizePay dialog as a negative write-off payment
            // against the original trade, with a newly generated order number as the first-level
            // number.
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            // A zero amount is rejected before any configuration or number generation is done;
            // Data is left false.
            if (_orgPayAmount == 0m)
            {
                sqlResult.ErrMessage = "退款金额不能为0";
                return sqlResult;
            }

            Dictionary<string, string> communicationIdentityParams = SysEnvironment.PayParms;

            if (communicationIdentityParams == null || communicationIdentityParams.Count == 0)
            {
                sqlResult.ErrMessage = "获取不到该支付的配置数据";
                return sqlResult;
            }

            // A new order number is needed for the refund transaction itself; the original trade
            // is referenced through OrgBillNo below.
            var outTradeNo = this.GenerateAuthorizePayTradeNo();
            if (!outTradeNo.ErrMessage.IsEmpty())
            {
                sqlResult.ErrMessage = "生成订单号异常";
                return sqlResult;
            }

            var paymentCode = SupportedPayment.WeChat;
            var authorizePayModel = new CurrentPayViewModel()
            {
                //当前应用名称
                AppName = SysEnvironment.SysProcedureName + SysEnvironment.SysVersionsNo,
                //支付类型
                CurrentPayment = paymentCode,
                //传入的第一层单号
                OrderNo = outTradeNo.Data,
                //租户代号
                TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode,
                //租户名称
                TenantName = SysEnvironment.LoginData.OperatorData.TenantName,
                //门店代号
                BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode,
                //门店名称
                BranchName = SysEnvironment.LoginData.OperatorData.BranchName,
                //操作员Id
                OperatorId = SysEnvironment.LoginData.OperatorData.UserId,
                //操作员姓名
                OperatorName = SysEnvironment.LoginData.OperatorData.UserName,
                //售卖方式
                SaleWay = PosSaleWay.WriteOff,
                //商品名称
                GoodName = "条码支付-pos-" + SysEnvironment.LoginData.OperatorData.TenantName + "-" + SysEnvironment.LoginData.OperatorData.BranchName,
                //支付金额
                PayAmount = -Math.Abs(_orgPayAmount),
                //是否允许收银员修改支付金额
                AllowModifyPayAmount = false,
                //是否允许核销
                WriteOffEnabled = false,
                //授权支付API配置
                CommunicationIdentityParams = communicationIdentityParams,
                //当前交易的条码
                Barcode = "",
                //是否需要被客户端询问
                ShowOnHoverBox = false,
                //退货原订单交易时间
                OrgTradeTime = _orgTime,
                //退货原订单支付方式
                OrgPayWay = "WX",
                //退货原订单交易金额
                OrgPayAmount = -Math.Abs(_orgPayAmount),
                //退货原订单单号
                OrgBillNo = _outTradeNo,
                SelfClosing = true
            };

            // Data is set to true before the dialog runs, so any outcome other than Cancel, and no
            // exception, counts as a successful refund.
            sqlResult.Data = true;

            try
            {
                // This call can show UI and blocks until it returns; an exception from it is
                // turned into ErrMessage instead of being rethrown.
                var authorizePayResultModel = MellaFen.AuthorizePay.AuthorizePay.Run(authorizePayModel);

                if (authorizePayResultModel.DialogResult == DialogResult.Cancel)
                {
                    sqlResult.Data = false;
                    sqlResult.ErrMessage = "微信支付退款失败";
                    return sqlResult;
                }
            }
            catch (Exception ex)
            {
                sqlResult.Data = false;
                sqlResult.ErrMessage = ex.Message;
                return sqlResult;
            }
            return sqlResult;
        }


        /// <summary>
        /// 微信异常订单退款(moudle接)
        /// </summary>
        /// <param name="_outTradeNo"></param>
        /// <param name="_orgTime"></param>
        /// <param name="_orgPayAmount"></param>
        /// <returns></returns>
        private SQLResult<bool> WXPayReturn(String _outTradeNo, DateTime _orgTime, decimal _orgPayAmount)
        {
            // Alternative WX refund through GalriNex.PayMain; it needs the same pay parameters
            // and, in addition, a non-empty zalreno code.
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            if (_orgPayAmount == 0m)
            {
                sqlResult.ErrMessage = "退款金额不能为0";
                return sqlResult;
            }

            Dictionary<string, string> communicationIdentityParams = SysEnvironment.PayParms;

            if (communicationIdentityParams == null || communicationIdentityParams.Count == 0)
            {
                sqlResult.ErrMessage = "获取不到该支付的配置数据";
                return sqlResult;
            }

            string key = $"AUTHPAY_SXP_ZalreNoCode";
            // A missing key and an empty value are treated the same way, so either one stops the
            // refund with the not-enabled message.
            string zalreNoId = communicationIdentityParams.ContainsKey(key) ? communicationIdentityParams[key] : "";
            if (string.IsNullOrEmpty(zalreNoId))
            {
                sqlResult.ErrMessage = "门店移动支付未开通请开通此功能!";
                return sqlResult;
            }
            var outTradeNo = this.GenerateAuthorizePayTradeNo();
            if (!outTradeNo.ErrMessage.IsEmpty())
            {
                sqlResult.ErrMessage = "生成订单号异常";
                return sqlResult;
            }

            var Info = new GalriNex.ZalreNoInfo();
            Info.interface_type = 1;//处理
            Info.app_name = SysEnvironment.SysProcedureName + SysEnvironment.SysVersionsNo; //收银应用的名称
            Info.softdog_id = "00000000";
            Info.branch_no = SysEnvironment.LoginData.OperatorData.BranchCode;//门店编号
            Info.branch_name = SysEnvironment.LoginData.OperatorData.BranchName;//门店名称
            Info.flow_no = outTradeNo.Data;//本次支付流水号，要求唯一
            // Total and refund amount are both the absolute original amount as text, so this
            // always requests a full refund, whatever the sign of the input.
            Info.total_amount = Math.Abs(_orgPayAmount).ToString();
            Info.refund_amount = Math.Abs(_orgPayAmount).ToString();//退款金额
            Info.server_ip = "payapi.example";//扫码付服务器域名
            Info.zalreno_id = zalreNoId;//支付码
            Info.order_title = "条码支付-pos-" + SysEnvironment.LoginData.OperatorData.TenantName + "-" + SysEnvironment.LoginData.OperatorData.BranchName;
            Info.EnableQueryOrderBtn = 0;
            Info.pay_way = "WX";
            // The original trade time is sent as text in a fixed 24-hour format built from the
            // parsed order time.
            Info.OrgTradeTime = _orgTime.ToString("yyyy-MM-dd HH:mm:ss");
            Info.evmetor_posid = System.Environment.MachineName;
            Info.evmetor_oper_id = SysEnvironment.LoginData.OperatorData.UserId.ToString();
            Info.evmetor_oper_name = SysEnvironment.LoginData.OperatorData.UserName;
            Info.out_trade_no = _outTradeNo;

            sqlResult.Data = true;

            try
            {
                GalriNex.PayMain Pay = new GalriNex.PayMain();
                GalriNex.PayReturnToProduct result = Pay.Main(Info);
                // Failure is declared only when tradeflag is 0 and code is also not "SUCCESS"; any
                // other combination keeps Data true.
                if (result.tradeflag == 0 && result.code != "SUCCESS")
                {
                    sqlResult.Data = false;
                    sqlResult.ErrMessage = "微信支付退款失败";
                    return sqlResult;
                }
            }
            catch (Exception ex)
            {
                sqlResult.Data = false;
                sqlResult.ErrMessage = ex.Message;
                return sqlResult;
            }
            return sqlResult;
        }


        /// <summary>
        /// 微信异常订单退款(兼容旧支付)
        /// </summary>
        /// <param name="_outTradeNo"></param>
        /// <param name="_orgPayAmount"></param>
        /// <returns></returns>
        private SQLResult<bool> WeChatPayReturn(String _outTradeNo, decimal _orgPayAmount)
        {
            // Older WX refund path: merchant settings are read from the pay parameters, and
            // DalreVo.EvmetorWxpayMain is called with amounts in cents.
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            if (_orgPayAmount == 0m)
            {
                sqlResult.ErrMessage = "退款金额不能为0";
                return sqlResult;
            }

            Dictionary<string, string> communicationIdentityParams = SysEnvironment.PayParms;

            if (communicationIdentityParams == null || communicationIdentityParams.Count == 0)
            {
                sqlResult.ErrMessage = "获取不到该支付的配置数据";
                return sqlResult;
            }

            string paymentCode = "WX";
            // A missing setting becomes an empty string through GetParamValue, and the request is
            // still sent, since no check follows.
            string wxAppid = GetParamValue(paymentCode, "wx_app_id", communicationIdentityParams);//微信公众帐号ID
            string wxMerchid = GetParamValue(paymentCode, "wx_mch_id", communicationIdentityParams);//微信商户号
            string wxSubMerchid = GetParamValue(paymentCode, "wx_sub_mch_id", communicationIdentityParams);//企业付款专用参数（企业自己提供的微信子商户ID号）
            string wxPayMd5Key = GetParamValue(paymentCode, "WxPayMd5Key", communicationIdentityParams);//微信支付MD5密钥

            var outTradeNo = this.GenerateAuthorizePayTradeNo();
            if (!outTradeNo.ErrMessage.IsEmpty())
            {
                sqlResult.ErrMessage = "生成订单号异常";
                return sqlResult;
            }

            string appName = SysEnvironment.SysProcedureName + SysEnvironment.SysVersionsNo;//收银应用的名称

            DalreVo.WxPayInfo info = new DalreVo.WxPayInfo();
            info.app_name = appName; //收银应用的名称
            info.appid = wxAppid;//微信分配的公众账号ID
            info.mch_id = wxMerchid;//微信支付分配的商户号
            info.sub_mch_id = wxSubMerchid;//（企业付款专用）微信支付分配的子商户号(用于受理商定制子商户)
            info.key = wxPayMd5Key;//商户支付密钥
            info.wxpay_serverip = "wxpay.example";//扫码付服务器域名
            info.softdog_id = "00000000";
            info.flow_no = outTradeNo.Data;//本次支付流水号，要求唯一
            info.body = "条码支付-pos-" + SysEnvironment.LoginData.OperatorData.TenantName + "-" + SysEnvironment.LoginData.OperatorData.BranchName;
            info.out_trade_no = _outTradeNo;
            // The amount is rounded to two decimals, made positive and converted to cents, for
            // example -12.346 becomes 12.35 and then 1235; total_fee uses the same value, so the
            // whole payment is refunded.
            info.refund_fee = Convert.ToInt32(Math.Round(Math.Abs(_orgPayAmount), 2) * 100);//退款总金额，订单总金额，单位为分，只能为整数
            info.total_fee = Convert.ToInt32(Math.Round(Math.Abs(_orgPayAmount), 2) * 100);//订单总金额，单位为分
            info.sell_way = "B";
            info.branch_no = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
            info.auth_code = String.Empty;

            sqlResult.Data = true;

            try
            {
                DalreVo.EvmetorWxpayMain evmetorWxpayMain = new DalreVo.EvmetorWxpayMain();
                DalreVo.WxReturnToProduct pay08Result = evmetorWxpayMain.Main(info);
                // Here only a non-zero wxpay_tradeflag counts as success; no code string is
                // checked.
                if (pay08Result.wxpay_tradeflag == 0)
                {
                    sqlResult.Data = false;
                    sqlResult.ErrMessage = "微信支付退款失败";
                    return sqlResult;
                }
            }
            catch (Exception ex)
            {
                sqlResult.Data = false;
                sqlResult.ErrMessage = ex.Message;
                return sqlResult;
            }
            return sqlResult;
        }

        private String GetParamValue(String paymentCode, string paramsName, Dictionary<string, String> communicationIdentityParams)
        {
            // The key is "AUTHPAY_", the payment code, an underscore and the parameter name, for
            // example "AUTHPAY_WX_wx_mch_id"; an absent key gives an empty string instead of an
            // exception.
            String key = String.Format("{0}{1}_{2}", "AUTHPAY_", paymentCode, paramsName);
            if (!communicationIdentityParams.ContainsKey(key))
            {
                return "";
            }
            else
            {
                return communicationIdentityParams[key];
            }
        }
        #endregion

        public DateTime GetErrorBillTime(String _key)
        {
            try
            {
                DateTime result = DateTime.Now;
                // The first 15 characters are expected as an 8-digit date, an underscore and a
                // 6-digit time; the underscore becomes a space to match "yyyyMMdd HHmmss". Shorter
                // keys or text that does not match give the current time.
                if (_key.Length >= 15)
                {
                    if (!DateTime.TryParseExact(_key.Substring(0, 15).Replace('_', ' '), "yyyyMMdd HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                    {
                        result = DateTime.Now;
                    }
                }
                return result;
            }
            catch
            {
                // A null key makes the Length check throw, and it also ends here with the current
                // time.
                return DateTime.Now;
            }
        }

        private T JConvert<T>(JToken jToken)
        {
            try
            {
                // A null token, such as a missing JSON field, gives default(T), for example null
                // for string and 0 for decimal.
                if (jToken == null)
                {
                    return default(T);
                }
                string value = jToken.ToString();
                // When T is string or object, the token's text is returned without conversion;
                // other types go through Convert.ChangeType on that text.
                if (value is T)
                {
                    return (T)(object)value;
                }
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception)
            {
                // Any conversion failure is swallowed and gives default(T), so callers cannot tell
                // a bad value from an absent one.
                return default(T);
            }
        }

        #endregion
    }
}
