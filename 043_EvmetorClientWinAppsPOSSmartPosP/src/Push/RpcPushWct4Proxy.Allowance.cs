/*
 * Fetches and removes cached table orders and Redis orders by posting small JSON bodies to
 * scan-code service endpoints, and works out and checks member allowances (补贴) for a sale order.
 * Each HTTP helper catches any exception and reports it through the returned RpcResult's
 * ErrMessage instead of throwing. CalculateAllowance and ValidateAllowance both load the allowance
 * scheme for the logged-in tenant and the current member's category through the shared
 * _allowanceProxy. CalculateAllowance returns the rounded allowance and a saving limit, while
 * ValidateAllowance returns an error message, or an empty string when no limit is exceeded.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Report;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    using Microsoft.Common; // SQLResult<> 取 Microsoft.Common 的(RabbitQMClient 也有一个)
    /// <summary>
    /// WCT4.0门店端系统业务类封装
    /// </summary>
    public partial class RpcPushWct4Proxy : RpcBaseProxy
    {
        #region 桌台缓存订单
        /// <summary>
        /// Static, so every instance shares it; it lets only one GetTableCacheOrder post and
        /// response conversion run at a time across the process.
        /// </summary>
        private static object _confirmLock = new object();
        /// <summary>
        /// Posts the Guid with NotRemove set to true and converts the JSON reply through
        /// ToResponseObject; on any exception Data is null and ErrMessage holds the exception text,
        /// so callers should check Data before use.
        /// </summary>
        private RpcResult<ConfirmRequest> GetTableCacheOrder(string guid)
        {
            var result = new RpcResult<ConfirmRequest>();
            try
            {
                JObject requestJObject = new JObject();
                requestJObject["Guid"] = guid;
                requestJObject["NotRemove"] = true;
                string strUrl = SysConfig.SetScanCodeUrl(SysConfig.SCAN_GETTABLEORDER);
                lock (_confirmLock)
                {
                    JObject ss = SysHttpHelper.HttpPost<JObject>(strUrl, requestJObject);
                    result = this.ToResponseObject<ConfirmRequest>(ss);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = null;
            }
            return result;
        }

        /// <summary>
        /// 移除Redis订单
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        private RpcResult<bool> RemoveRedisOrder(string billNo)
        {
            var result = new RpcResult<bool>();
            try
            {
                JObject requestJObject = new JObject();
                requestJObject["BillNo"] = billNo;
                string strUrl = SysConfig.SetScanCodeUrl(SysConfig.SCAN_REMOVEREDISORDER);
                // The reply is not read: Data becomes true as soon as the post returns without
                // throwing, and false only when an exception is caught.
                JObject ss = SysHttpHelper.HttpPost<JObject>(strUrl, requestJObject);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// 移除桌台缓存订单
        /// </summary>
        private RpcResult<bool> RemoveTableCacheOrder(string guid)
        {
            var result = new RpcResult<bool>();
            try
            {
                JObject requestJObject = new JObject();
                requestJObject["Guid"] = guid;
                string strUrl = SysConfig.SetScanCodeUrl(SysConfig.SCAN_REMOVETABLECACHEORDER);
                // Same pattern as RemoveRedisOrder, keyed by the table Guid instead of the bill
                // number; success means only that no exception was raised.
                JObject ss = SysHttpHelper.HttpPost<JObject>(strUrl, requestJObject);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 小票缓存本地存储（订单号,是否已经推送）
        /// </summary>
        public static Dictionary<string, bool> WCT_BillNoCache = new Dictionary<string, bool>();

        private OtherSettingProxy _otherSettingProxy = new OtherSettingProxy("");
        /// <summary>
        /// Shared by CalculateAllowance and ValidateAllowance for scheme lookup, calculation and
        /// bill counting.
        /// </summary>
        private AllowanceProxy _allowanceProxy = new AllowanceProxy();

        /// <summary>
        /// 计算补贴
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_memberAllowance">会员当前余额</param>
        /// <param name="savingLimit">储值支付限制金额</param>
        /// <returns>补贴金额</returns>
        public decimal CalculateAllowance(SaleOrderData _saleOrder, decimal _memberAllowance, out decimal savingLimit)
        {
            // Stays 0 when no scheme is found or the scheme has no saving limit.
            savingLimit = 0;
            AllowanceProxy allowanceProxy = _allowanceProxy;
            SQLResult<AllowanceData> allFlowSQLResult8 = allowanceProxy.SelectById(new AllowanceQuery
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                MemberCategoryId = _saleOrder.MemberInfoNow.MemberTypeId
            });
            // A lookup error is only logged; the method still goes on and returns 0 if no Data
            // came back.
            if (!string.IsNullOrWhiteSpace(allFlowSQLResult8.ErrMessage))
            {
                GLog.Instance.WriteLog(String.Format("CalculateAllowance_[获取补贴方案]异常:[{0}]", allFlowSQLResult8.ErrMessage), GLogEnum.Exce);
            }
            decimal _allowance = 0;
            if (allFlowSQLResult8 != null && allFlowSQLResult8.Data != null)
            {
                GLog.Instance.WriteLog(String.Format("WCT4_[订单[{0}]静默计算补贴, 会员ID:{1}, 方案ID:{2}]", _saleOrder.OrderNo, _saleOrder.MemberInfoNow.MemberId.ToString(), allFlowSQLResult8.Data.SheetId.ToString()), GLogEnum.Exce);
                
                var allowanceData = allFlowSQLResult8.Data;
                // Only BT payments made by the current member count toward the member's already
                // used allowance here.
                var pays = _saleOrder.PayList.Where(p => p.PayMode.PayModeCode == "BT" && p.MemberId == _saleOrder.MemberInfoNow.MemberId);
                // Remaining unpaid amount of the order, e.g. SaleAmount 200 with PayAmount 50
                // gives 150.
                var _payAmount = _saleOrder.SaleAmount - _saleOrder.PayAmount;
                var _memPayAmount = pays.Sum(p => p.PayAmount);
                long _memberId = _saleOrder.MemberInfoNow.MemberId;
                decimal _allowance2 = _memberAllowance;
                // The calculated value is rounded to two places with midpoint away from zero, e.g.
                // 12.345 becomes 12.35.
                _allowance = Math.Round(_allowanceProxy.Calculate(allowanceData, _memberId, _allowance2, _saleOrder.SaleAmount,
                    _payAmount, _memPayAmount, pays.Count()).Data,2, MidpointRounding.AwayFromZero);

                if (allowanceData.IsSavingLimit)
                {
                    // UseType 0 means UseValue is a fixed amount; otherwise it is a percentage of
                    // SaleAmount, e.g. UseValue 30 and SaleAmount 200 give 200 × 0.3 = 60 (decimal
                    // division keeps the fraction).
                    decimal savingLimitAmt = allowanceData.UseType == 0 ? allowanceData.UseValue : _saleOrder.SaleAmount * (allowanceData.UseValue / 100);
                    // A zero or negative computed limit is reported as 0.
                    savingLimit = savingLimitAmt > 0 ? savingLimitAmt : 0;
                }

            }
            return _allowance;
        }
        /// <summary>
        /// 验证补贴余额
        /// </summary>
        /// <returns></returns>
        public string ValidateAllowance(SaleOrderData _saleOrder, decimal memamt,decimal allowance)
        {
            // Remains empty when the scheme is missing, has no saving limit, or every check
            // passes.
            string msg = string.Empty;
            var allowanceProxy = _allowanceProxy;
            var allFlowSQLResult8 = allowanceProxy.SelectById(new AllowanceQuery
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                MemberCategoryId = _saleOrder.MemberInfoNow.MemberTypeId
            });
            if (!string.IsNullOrWhiteSpace(allFlowSQLResult8.ErrMessage))
            {
                GLog.Instance.WriteLog(String.Format("ValidateAllowance_[获取补贴方案]异常:[{0}]", allFlowSQLResult8.ErrMessage), GLogEnum.Exce);
            }
            if (allFlowSQLResult8 != null && allFlowSQLResult8.Data != null)
            {
                GLog.Instance.WriteLog(String.Format("WCT4_[订单[{0}]静默计算补贴, 会员ID:{1}, 方案ID:{2}]", _saleOrder.OrderNo,_saleOrder.MemberInfoNow.MemberId.ToString(), allFlowSQLResult8.Data.SheetId.ToString()), GLogEnum.Exce);               
           
                var allowanceData = allFlowSQLResult8.Data;
                if (allowanceData !=null && allowanceData.IsSavingLimit)
                {
                    var memamdBonus = memamt;
                    // Unlike CalculateAllowance, both BT (allowance) and SAV (stored value)
                    // payments of the current member are counted here.
                    var pays = _saleOrder.PayList.Where(p => (p.PayMode.PayModeCode == "BT" || p.PayMode.PayModeCode == "SAV") && p.MemberId == _saleOrder.MemberInfoNow.MemberId);
                    decimal savingLimitAmt = allowanceData.UseType == 0 ? allowanceData.UseValue : _saleOrder.SaleAmount * (allowanceData.UseValue / 100);
                    // BillCount is asked for the member's count as of the current time; its value
                    // is used only by the market-limit check below.
                    var marketCount = _allowanceProxy.BillCount(_saleOrder.MemberInfoNow.MemberId, allowanceData.IsSavingLimit, DateTime.Now).Data;

                    if (savingLimitAmt > 0)
                    {
                        // Example: allowance 20 + memamt 30 + existing payments 15 = 65, which
                        // exceeds a limit of 60 and sets the message.
                        if (allowance + memamdBonus + pays.Sum(p => p.PayAmount) > savingLimitAmt)
                        {
                            msg = $"补贴+储值支付金额大于限制金额[{savingLimitAmt.ToString("0.##")}]！";
                        }
                    }

                    if (allowanceData.MarketLimitCount > 0 && allowanceData.IsMarketLimit)
                    {
                        // Counts distinct order numbers among the member's BT/SAV payments and
                        // adds the BillCount result; reaching the limit already fails, e.g. limit
                        // 3, count 2 plus one order gives 3 >= 3.
                        if (marketCount + pays.Select(p => p.OrderNo).Distinct().Count()>= allowanceData.MarketLimitCount)
                        {
                            // If both checks fail, this message replaces the saving-limit one, so
                            // only a single message is returned.
                            msg = $"会员在同个市别的补贴+储值消费次数大于限制次数[{allowanceData.MarketLimitCount.ToString()}]！";
                        }
                    }

                }

            }

            return msg;
        }
    }
}
