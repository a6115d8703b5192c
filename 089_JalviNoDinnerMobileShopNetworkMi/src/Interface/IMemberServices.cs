using System.Collections.Generic;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Member operations. Most methods take a uuid first, but GetTikets and GetDishFavTikets do
    /// not, so callers cannot assume every call is tied to a device.
    /// </summary>
    public interface IMemberServices : IBaseBusiness
    {

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberCode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        APIResult GetMember(string uuid, string memberCode, string type);

        /// <summary>
        /// 会员账户
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        APIResult GetAmountList(string uuid, string memberNo, int pageIndex, int pageSize);


        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        APIResult GetPointList(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// 会员手中全部优惠券
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        APIResult GetTicketList(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// 会员所作废代金券
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        APIResult GetInvalidTicketList(string uuid, string memberNo, int pageIndex, int pageSize);


        /// <summary>
        /// 会员充值流水
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        APIResult GetOperList(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="changeType"></param>
        /// <param name="newpassword"></param>
        /// <param name="oldpassword"></param>
        /// <param name="authcode"></param>
        /// <returns></returns>
        APIResult ChangePwd(string uuid, string memberNo, int changeType, string newpassword, string oldpassword, string authcode, string operId);

        /// <summary>
        /// 充值方案
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        APIResult GetChargeList(string uuid, string memberNo);

        /// <summary>
        /// 充值后支付
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="rechargeAmount"></param>
        /// <param name="memberNo"></param>
        /// <param name="planid"></param>
        /// <param name="paymode"></param>
        /// <param name="payCode"></param>
        /// <returns></returns>
        APIResult MemberRecharge(string uuid, string rechargeAmount, string memberNo, string planid, string paymode, string payCode, string operId);

        /// <summary>
        /// 代金券
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="adecamt"></param>
        /// <returns></returns>
        APIResult GetTikets(string memberno, decimal adecamt);
        /// <summary>
        /// Dish numbers are passed as one string, not a list, so the caller must build the joined
        /// form the server expects.
        /// </summary>
        APIResult GetDishFavTikets(string memberno, string dishnos);

        /// <summary>
        /// 获取会员积分兑换信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult GetPointChange(string uuid, string memberno);

        /// <summary>
        /// Paged query; pageIndex and pageSize take the same meaning as in the other paged member
        /// lists in this interface.
        /// </summary>
        APIResult GetStoringWine(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// Cancels the entry identified by productNo for the given member.
        /// </summary>
        APIResult CancelStoringWine(string uuid, string memberNo, string productNo);

        /// <summary>
        /// The detail lines arrive here as a typed List&lt;StoringWineDetial&gt;, while the socket
        /// contract ISocketMember.AddStoringWine takes them as a string. An implementation bridging
        /// the two must serialize the list.
        /// </summary>
        APIResult AddStoringWine(string uuid, string name, string tel, string cardId, string orderNo, string memo, string address, string unitNo, string memberNo, string operId, List<StoringWineDetial> detial);

        /// <summary>
        /// As with AddStoringWine, the detail is a typed list here but a string on the socket side.
        /// </summary>
        APIResult TakeOutStoringWine(string uuid, string productNo, string memberNo, string operId, List<StoringWineDetial> detial);
    }
}
