/*
 * Implements the red-packet client service with fixed answers and no shared state: binding always
 * succeeds, list queries give empty lists, other result calls return null, updates do nothing, and
 * the success trade lookup throws.
 */
using System;
using System.Collections.Generic;
using JalviNo.Dinner.WCT3.ClientService.Services;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JALVINO.BCP;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public class RedPackClientServiceForWCT : BaseService, IRedPackClientService, ISocketServiceBase
    {
        /// <summary>
        /// Ignores info and builds a new result with State true and a fixed message on every call,
        /// so each bind appears successful.
        /// </summary>
        public APIResult BindEmp(EmpBindInfo info)
        {
            return new APIResult()
            {
                State = true,
                Msg = "绑定成功"
            };
        }

        /// <summary>
        /// Returns null, so callers reading State or Msg must check for null first.
        /// </summary>
        public APIResult SubCashAmount(SendCashRecord a)
        {
            return null;
        }

        public APIResult UpdateSendCash(SendCashRecord a)
        {
            return null;
        }

        public void EmpRedPagageUpdate(string result, string reason, string redpagno, string orderno)
        {
        }

        public APIResult QueryTradeInfos(string a, int b, int c, string d)
        {
            return null;
        }

        /// <summary>
        /// A new empty list comes back per call, so callers can iterate it without a null check.
        /// </summary>
        public List<EmployeeRedPackage> GetEmployeeRedPackage()
        {
            return new List<EmployeeRedPackage>();
        }

        public List<WXRedPackage> GetWXRedPackage()
        {
            return new List<WXRedPackage>();
        }

        public void RedPagageCntUpdate(string redpagno)
        {
        }

        public APIResult SendCash(string a, string b, string c, string d, string e, string f, bool g)
        {
            return null;
        }

        public void WXRedPagageCntUpdate(string branchno, string payno)
        {
        }

        public void WXRedPagageDetailFlag(string branchno, string payno, string orderno, int intorder, decimal amount, string status, string openid)
        {
        }

        public void WXRedPagageFlag(string branchno, string payno)
        {
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IRedPackClientService reference; it
        /// throws NotSupportedException for any tradeid.
        /// </summary>
        SendCashRecord IRedPackClientService.GetSendCashTradeInfoForSuccess(string tradeid)
        {
            throw new NotSupportedException();
        }
    }
}
