using System.ServiceModel;
using System.ServiceModel.Web;
using WebService.Model.Message.MobileShop;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// 排号预订接口
    /// </summary>
    public interface IQueuingNumServices : IBaseMobileShop
    {
        /// <summary>
        /// 叫号
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CallQueuing(string uuid, string tableType, string cellNo);

        /// <summary>
        /// 排号
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult TakeQueuing(string uuid, string phone, string memberNo, string presonNum);

        /// <summary>
        /// 入座
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult OpernTableToQueuing(string uuid, string cellNo, string tableNo, int presonNum, string operId);

        /// <summary>
        /// 过号
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult PassQueuing(string uuid, string cellNo);

        /// <summary>
        /// 排号 列表查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult QuerQueuingList(string uuid, string tableType);
    }
}
