/*
 * ASP.NET Web API controller that gives the mobile shop client its member operations: member
 * lookup, paged histories, coupons, password change, recharge and stored items. It also implements
 * the socket interfaces. Nearly every action passes its parameters unchanged to an IMemberServices
 * instance and returns that service's APIResult as it comes back. The service instance is obtained
 * once in the constructor and is the only state the actions share. A few actions do work of their
 * own: GetMember logs the call and maps the lookup type, GetPointChange fills in the terminal
 * argument, and the two stored-item actions turn a JSON string into a detail list before the call.
 */
using EVMETOR.Mobile.Common;
using MobileCofingContext = EVMETOR.Mobile.Common.MobileConfig;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;
using System.Collections.Generic;
using System.Web.Http;
using Newtonsoft.Json;
namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    /// <summary>
    /// 会员接口
    /// </summary>
    public class MemberController : ApiController, ISocketMember, ISocketServiceBase
    {
        /// <summary>
        /// Set only in the constructor and read by every action. Web API normally creates a new
        /// controller for each request, so the factory is asked for a service once per request.
        /// </summary>
        IMemberServices memberServices = null;

        public MemberController()
        {
            memberServices = ServiceFactory.CreateService<IMemberServices>();
        }

        /// <summary>
        /// Does not touch the member service. It builds a text from the caller's string, labelled
        /// ServerDate, and this machine's current local time, labelled ClientDate. For "abc" the
        /// result is "ServerDate:abc and ClientDate:" followed by the time in the current culture's
        /// format.
        /// </summary>
        public APIResult GetClientData(string strParam)
        {
            return new APIResult { State = true, Data = "ServerDate:" + strParam + " and ClientDate:" + System.DateTime.Now.ToString() };
        }

        /// <summary>
        /// 会员验证
        /// </summary>
        /// <param name="uuid">终端号</param>
        /// <param name="code">编码</param>
        /// <param name="type">类型：（nfc/qrcode/card/MemberNo）</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetMember(string uuid, string code, string type)
        {
            string memberNo = "";
            // The raw inputs are logged before the type is checked, so calls with unknown types
            // also leave a log entry.
            MobileCofingContext.Current.WriteLog(string.Format("调用会员接口：{0},{1},{2}", uuid, code, type));
            // Each of the four recognised types copies code unchanged. Matching is exact and
            // case-sensitive, so "NFC", an unknown value or a null type falls to default. In that
            // case the service is still called, but with an empty member number.
            switch (type)
            {
                case "nfc":
                    memberNo = code;
                    break;
                case "qrcode":
                    memberNo = code;
                    break;
                case "card":
                    memberNo = code;
                    break;
                case "MemberNo":
                    memberNo = code;
                    break;
                default:
                    break;
            }
            // The original type string is forwarded as well, so the service can still tell which
            // source the code came from.
            APIResult result = memberServices.GetMember(uuid, memberNo, type);
            return result;
        }

        /// <summary>
        /// 获取消费流水列表
        /// </summary>
        /// <param name="uuid">终端号</param>
        /// <param name="memberNo">会员编号</param>
        /// <param name="pageIndex">页码（必填）</param>
        /// <param name="pageSize">每页记录数（必填）</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetAmountList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            // The paging values go to the service unchecked, so zero or negative page numbers and
            // sizes are left for the service to handle. The same holds for the other paged list
            // actions below.
            return memberServices.GetAmountList(uuid, memberNo, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取积分变化记录
        /// </summary>
        /// <param name="uuid">终端号</param>
        /// <param name="memberNo">会员编号</param>
        /// <param name="pageIndex">页码（必填）</param>
        /// <param name="pageSize">每页记录数（必填）</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetPointList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return memberServices.GetPointList(uuid, memberNo, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取可用优惠券
        /// </summary>
        /// <param name="uuid">终端号</param>
        /// <param name="memberNo">会员编号</param>
        /// <param name="pageIndex">页码（必填）</param>
        /// <param name="pageSize">每页记录数（必填）</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetTicketList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return memberServices.GetTicketList(uuid, memberNo, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取过期优惠券
        /// </summary>
        /// <param name="uuid">终端号</param>
        /// <param name="memberNo">会员编号</param>
        /// <param name="pageIndex">页码（必填）</param>
        /// <param name="pageSize">每页记录数（必填）</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetInvalidTicketList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return memberServices.GetInvalidTicketList(uuid, memberNo, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取会员操作日志
        /// </summary>
        /// <param name="uuid">终端号</param>
        /// <param name="memberNo">会员编号</param>
        /// <param name="pageIndex">页码（必填）</param>
        /// <param name="pageSize">每页记录数（必填）</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetOperList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return memberServices.GetOperList(uuid, memberNo, pageIndex, pageSize);
        }

        /// <summary>
        /// 修改会员密码
        /// </summary>
        /// <param name="uuid">终端号</param>
        /// <param name="memberNo">会员编号</param>
        /// <param name="changeType">修改类型：0 修改消费密码 1新增消费密码 2重置消费密</param>
        /// <param name="newpassword">新密码</param>
        /// <param name="oldpassword">原密码</param>
        /// <param name="authcode">授权码</param>
        /// <param name="operid">操作人</param>
        [HttpGet]
        public APIResult ChangePwd(string uuid, string memberNo, int changeType, string newpassword, string oldpassword, string authcode, string operid)
        {
            // changeType is forwarded as a raw int. The documented values are 0, 1 and 2, but any
            // other number also reaches the service. The old password and authorisation code are
            // passed even when a given type may not use them.
            return memberServices.ChangePwd(uuid, memberNo, changeType, newpassword, oldpassword, authcode, operid);
        }
        /// <summary>
        /// 获取充值方案
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetChargeList(string uuid, string memberNo)
        {
            // Takes only the terminal and member number; the charge plans come straight from the
            // service.
            return memberServices.GetChargeList(uuid, memberNo);
        }
        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public APIResult MemberRecharge(MemberRecharge request)
        {
            // The posted body is unpacked by position into the service's parameters. That order
            // puts the amount before the member number, so changing the service signature means
            // checking this mapping.
            return memberServices.MemberRecharge(
                request.uuid, request.rechargeAmount, request.memberNo, request.planid, request.paymode, request.payCode, request.operId);
        }

        /// <summary>
        /// 预购买-获取优惠券列表
        /// </summary>
        /// <param name="memberno">会员编号</param>
        /// <param name="adecamt">消费额</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetTikets(string memberno, decimal adecamt)
        {
            // Unlike most actions, this one takes no terminal number. The consumption amount is
            // passed as a decimal exactly as bound from the query string.
            return memberServices.GetTikets(memberno, adecamt);
        }

        /// <summary>
        /// 预购买-根据菜品获取优惠券列表
        /// </summary>
        /// <param name="memberno">会员编号</param>
        /// <param name="dishnos">菜品编号集合</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetDishFavTikets(string memberno, string dishnos)
        {
            // 调用收银后端接口，根据会员编号和消费菜品编号获取优惠券列表接口
            return memberServices.GetDishFavTikets(memberno, dishnos);
        }

        /// <summary>
        /// 获取积分兑换列表
        /// </summary>
        /// <param name="memberno">会员编号</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetPointChange(string memberno)
        {
            // The service's first parameter is the terminal number, which this action does not
            // receive, so an empty string is passed in its place.
            return memberServices.GetPointChange("",memberno);
        }

        /// <summary>
        /// 客户寄存
        /// </summary>
        /// <param name="uuid">终端号</param>
        /// <param name="memberNo">会员编号</param>
        /// <param name="pageIndex">页码（必填）</param>
        /// <param name="pageSize">每页记录数（必填）</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetStoringWine(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            return memberServices.GetStoringWine(uuid, memberNo,pageIndex, pageSize);
        }

        /// <summary>
        /// 取消寄存
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="productNo"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult CancelStoringWine(string uuid,string memberNo, string productNo)
        {
            // Cancels by member number and product number only; no operator is recorded by this
            // action.
            return memberServices.CancelStoringWine(uuid,memberNo, productNo);
        }

        /// <summary>
        /// 客户寄存
        /// </summary>
        /// <param name="uuid">终端编号</param>
        /// <param name="memberNo">会员编号</param>
        /// <param name="operId">操作人ID</param>
        /// <param name="detial">寄存明细NameCode：显示名称,QTY：寄存数量</param>
        /// <returns></returns>
        [HttpGet]
        public APIResult AddStoringWine(string uuid, string name, string tel, string cardId, string orderNo, string memo, string address, string unitNo, string memberNo, string operId, string detial)
        {
            // Starting with an empty list means the service gets a list rather than null when no
            // detail text is sent.
            List<StoringWineDetial> detials = new List<StoringWineDetial>();
            if (!string.IsNullOrEmpty(detial))
            {
                // The detail text is a JSON array of StoringWineDetial objects; "[]" yields an
                // empty list and an array of two objects yields two entries. Because this is a
                // GET, the JSON arrives in the query string and must be URL-encoded by the caller.
                // Malformed JSON makes Json.NET throw here, before the service is called. The
                // literal text "null" deserializes to null and replaces the empty list.
                detials = JsonConvert.DeserializeObject<List<StoringWineDetial>>(detial);
            }
            return memberServices.AddStoringWine(uuid, name, tel, cardId, orderNo, memo, address, unitNo, memberNo, operId, detials);
        }

        /// <summary>
        /// 寄存开瓶
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="productNo"></param>
        /// <param name="memberNo"></param>
        /// <param name="operId"></param>
        /// <param name="detial"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult TakeOutStoringWine(string uuid, string productNo, string memberNo, string operId, string detial)
        {
            // Same detail handling as AddStoringWine: missing text gives an empty list, and the
            // JSON array is otherwise parsed into detail entries.
            List<StoringWineDetial> detials = new List<StoringWineDetial>();
            if (!string.IsNullOrEmpty(detial))
            {
                detials = JsonConvert.DeserializeObject<List<StoringWineDetial>>(detial);
            }
            // The product number identifies the stored item being opened. The parsed details go
            // along with it to the service, which does all the checking.
            return memberServices.TakeOutStoringWine(uuid, productNo, memberNo, operId, detials);
        }
    }
}
