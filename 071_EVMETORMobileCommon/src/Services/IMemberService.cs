using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 会员功能接口
    /// </summary>
    public interface IMemberService
    {
        /// <summary>
        /// 取得会员信息
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        ReturnModel MemberQuery(MemberManageInfo member);
    }
}
