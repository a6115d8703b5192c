using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.SocketBase;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    /// <summary>
    /// Socket contract for members. Some signatures differ from IMemberServices: GetPointChange has
    /// no uuid, MemberRecharge takes a model, and the wine-storage detail is a string.
    /// </summary>
    public interface ISocketMember : ISocketServiceBase
    {
        /// <summary>
        /// 提供会员所拥有优惠券，以供转入菜金使用
        /// </summary>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult GetTikets(string memberno, decimal adecamt);
        /// <summary>
        /// Dish numbers travel as one string, as in IMemberServices.
        /// </summary>
        APIResult GetDishFavTikets(string memberno, string dishnos);

        /// <summary>
        /// 修改会员密码
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo">会员卡号</param>
        /// <param name="newpassword">新密码（MD5）</param>
        /// <param name="oldpassword">旧密码（MD5）：修改密码时使用</param>
        /// <param name="authcode">授权码（MD5):重置密码时使用，从服务器获取验证码后使用验证码</param>
        /// <returns></returns>
        APIResult ChangePwd(string uuid, string memberNo, int changeType, string newpassword,string oldpassword, string authcode, string operid);

        /// <summary>
        /// 查询会员账户信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        APIResult GetAmountList(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// Socket form of the recharge-plan lookup. The signature is identical to
        /// IMemberServices.GetChargeList.
        /// </summary>
        APIResult GetChargeList(string uuid, string memberNo);
        /// <summary>
        /// 获取客交付数据
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        APIResult GetClientData(string strParam);

        /// <summary>
        /// 会员拥有所有已作废的优惠券明细
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        APIResult GetInvalidTicketList(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// 获取会员资料
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="code">手机号或者会员卡号</param>
        /// <param name="type">身份识别方法：手机号/会员卡验证码/会员卡/收银条码/收银条码验证码</param>
        /// <returns></returns>
        APIResult GetMember(string uuid, string code,string type);

        /// <summary>
        /// 会员充值交易流水
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        APIResult GetOperList(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// 查询会员当前的积分
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        APIResult GetPointList(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// 会员拥有所有优惠券
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="memberNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        APIResult GetTicketList(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="request">会员充值</param>
        /// <returns></returns>
        APIResult MemberRecharge(MemberRecharge request);

        /// <summary>
        /// Unlike IMemberServices.GetPointChange, this takes no uuid.
        /// </summary>
        APIResult GetPointChange(string memberno);

        /// <summary>
        /// Same paging parameters as the other member lists.
        /// </summary>
        APIResult GetStoringWine(string uuid, string memberNo, int pageIndex, int pageSize);

        /// <summary>
        /// Cancels the entry identified by productNo for the given member.
        /// </summary>
        APIResult CancelStoringWine(string uuid, string memberNo, string productNo);

        /// <summary>
        /// The detail lines are a serialized string here, while IMemberServices takes a
        /// List&lt;StoringWineDetial&gt;.
        /// </summary>
        APIResult AddStoringWine(string uuid, string name, string tel, string cardId, string orderNo, string memo, string address, string unitNo, string memberNo, string operId, string detial);

        /// <summary>
        /// The detail is a string here, matching AddStoringWine on this interface.
        /// </summary>
        APIResult TakeOutStoringWine(string uuid, string productNo, string memberNo, string operId, string detial);
    }
}
