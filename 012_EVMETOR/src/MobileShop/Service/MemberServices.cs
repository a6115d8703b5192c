/*
 * Exposes member-account operations by forwarding each call to one web member proxy and turning
 * its reply into an APIResult. These operations are password change, balance, charge and point
 * histories, ticket lookups, member lookup and recharge. Each forwarding method runs inside the
 * inherited ExecuteCommand, calls the proxy and checks its ErrMessage. A non-empty message gives
 * State false with Msg set. Otherwise the result gets State true and the proxy's Data. The proxy
 * field is the only state, and the methods are independent of one another, so no call order is
 * needed.
 */
using Microsoft.Common;
using Microsoft.Common.Enum;
using MobileShop.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Store;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MobileShop.Service
{
    [ProductFlag(ProductCodes.NoDiningTable)]
    public class MemberServices : BaseMobileShopService, IMemberServices
    {
        /// <summary>
        /// Created once with the service instance and reused by every method, so all calls on one
        /// MemberServices object go through the same proxy object.
        /// </summary>
        WebMemberProxy m_webMemberProxy = new WebMemberProxy();

        public APIResult AddStoringWine(string uuid, string name, string tel, string cardId, string orderNo, string memo, string address, string unitNo, string memberNo, string operId, List<StoringWineDetial> detial)
        {
            return ExecuteCommand<dynamic>(() => {
                throw new NotImplementedException();
            });
        }

        public APIResult CancelStoringWine(string uuid, string memberNo, string productNo)
        {
            return ExecuteCommand<dynamic>(() => {
                throw new NotImplementedException();
            });
        }

        public APIResult ChangePwd(string uuid, string memberNo, int changeType, string newpassword, string oldpassword, string authcode, string operId)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                // Both passwords, the authcode and changeType are passed through unchanged; this
                // method does no checking of its own, so any validation happens in the proxy or
                // beyond it.
                var data = m_webMemberProxy.ChangePwd(uuid, memberNo, changeType, newpassword, oldpassword, authcode, operId);

                // ErrMessage is the only failure signal. Null or "" means success even when Data
                // is null, while a whitespace-only message such as " " counts as failure. On
                // failure, Data is not assigned.
                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = data.Data;
                return result;
            });
        }

        public APIResult GetAmountList(string uuid, string memberNo,int pageIndex,int pageSize)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                // pageIndex and pageSize are forwarded without range checks, so values such as 0
                // or a negative size reach the proxy as given.
                var data = m_webMemberProxy.GetAmountList(uuid, memberNo, pageIndex, pageSize);

                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = data.Data;

                return result;
            });
        }

        public APIResult GetChargeList(string uuid, string memberNo)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                // This list takes no paging arguments, so the result holds whatever the proxy
                // returns for the member in one piece.
                var data = m_webMemberProxy.GetChargeList(uuid, memberNo);

                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = data.Data;

                return result;
            });
        }

        public APIResult GetDishFavTikets(string memberno, string dishnos)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                // No uuid is sent for this lookup; dishnos goes to the proxy as one string, and
                // any splitting is left to the proxy.
                var data = m_webMemberProxy.GetDishFavTikets(memberno, dishnos);

                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = data.Data;

                return result;
            });
        }
        
        public APIResult GetInvalidTicketList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                // The 0 is only a placeholder; C# requires the proxy to assign this out parameter
                // before returning, so Total always carries the proxy's value.
                int total = 0;
                // TickteListType.Invalid is the only difference from GetTicketList, which passes
                // TickteListType.All with the same paging arguments.
                var data = m_webMemberProxy.GetTicketList(uuid,TickteListType.Invalid, memberNo, pageIndex, pageSize, out total);

                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                // Unlike the other methods, Data here is an anonymous object pairing the count
                // from the proxy with the page of rows. For example, a page of 10 out of 37
                // tickets yields Total 37 with 10 rows in Data. On failure the count is dropped
                // along with the rows.
                result.Data = new { Total = total, Data = data.Data };
                result.State = true;
                return result;
            });
        }

        public APIResult GetMember(string uuid, string memberCode, string type)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                // The type is normalised before the lookup: "Card" becomes "card", while null, ""
                // or "   " all become "". ToLower follows the current culture.
                type = !string.IsNullOrWhiteSpace(type) ? type.ToLower() : string.Empty;
                var data = m_webMemberProxy.GetMember(uuid, memberCode, type);
                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = data.Data;
                return result;
            });
        }

        /// <summary>
        /// Returns State true with a new empty list; the proxy is not consulted, so the result
        /// never holds records.
        /// </summary>
        public APIResult GetOperList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                List<OperRecord> resultList = new List<OperRecord>() { };
                result.State = true;
                result.Data = resultList;
                return result;
            });
        }

        public APIResult GetPointChange(string uuid, string memberno)
        {
            return ExecuteCommand<dynamic>(() => {
                throw new NotImplementedException();
            });
        }

        public APIResult GetPointList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                // Same error mapping as the other list methods; paging arguments go to the proxy
                // unchanged.
                var data = m_webMemberProxy.GetPointList(uuid, memberNo, pageIndex, pageSize);

                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = data.Data;

                return result;
            });
        }

        public APIResult GetStoringWine(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return ExecuteCommand<dynamic>(() => {
                throw new NotImplementedException();
            });
        }

        public APIResult GetTicketList(string uuid, string memberno, int pageIndex, int pageSize)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                int total = 0;
                // Shares its shape with GetInvalidTicketList, so callers of either receive Data as
                // a Total plus rows pair.
                var data = m_webMemberProxy.GetTicketList(uuid, TickteListType.All, memberno, pageIndex, pageSize,out total);

                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.Data = new { Total = total, Data = data.Data };
                result.State = true;
                return result;
            });
        }

        public APIResult GetTikets(string memberno, decimal adecamt)
        {
            return ExecuteCommand<APIResult>(() => {
                APIResult result = new APIResult();
                // adecamt is forwarded as a decimal without adjustment; like GetDishFavTikets,
                // this call sends no uuid.
                var data = m_webMemberProxy.GetTikets(memberno, adecamt);

                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = data.Data;
                return result;
            });
        }

        public APIResult MemberRecharge(string uuid, string rechargeAmount, string memberNo, string planid, string paymode, string payCode, string operId)
        {
            return ExecuteCommand<dynamic>(() => {
                // The log entry is written before the proxy call, so an attempt is recorded even
                // when the recharge fails or the proxy throws. uuid and payCode are not part of
                // the entry.
                WebService.Common.GLog.WriteLocalOperLog("会员充值参数(rechargeAmount:" + rechargeAmount + " memberNo:" + memberNo + " planid:" + planid + " paymode:" + paymode + " operId:" + operId);
                APIResult result = new APIResult();
                // rechargeAmount stays a string here and is not parsed, so any format or amount
                // checks belong to the proxy.
                var data = m_webMemberProxy.MemberRecharge(uuid, rechargeAmount, memberNo, planid, paymode, payCode, operId);
                // A recharge that the proxy rejects returns State false with its message; no retry
                // or rollback is attempted in this method.
                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.State = false;
                    result.Msg = data.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = data.Data;

                return result;
            });
        }

        public APIResult TakeOutStoringWine(string uuid, string productNo, string memberNo, string operId, List<StoringWineDetial> detial)
        {
            return ExecuteCommand<dynamic>(() => {
                throw new NotImplementedException();
            });
        }
    }
}
