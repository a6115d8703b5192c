using System.ServiceModel;
using System.ServiceModel.Web;
using WebService.Model.Message.MobileShop;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// 预订相关接口类
    /// </summary>
    public interface IReservationService : IBaseMobileShop
    {
        /// <summary>
        /// 预订
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult Reservation(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate, string operId, string memo);

        /// <summary>
        /// 预订暂存
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult ReservationOperTable(string uuid, string tableNo, string reservaNo, string operId);

        /// <summary>
        /// 取消预订
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CancelReservation(string uuid, string reservaNo, string operId, string reson);

        /// <summary>
        /// 查询预订信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult QuerReservationTableData(string uuid, string busType, string querDate);

        /// <summary>
        /// 预订 列表查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult QuerReservationListData(string uuid, string querDate, string queryType);

        /// <summary>
        /// 取消小红气预订
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CancelWct3Reservation(string uuid, string wct3ResNo, string operId, string reson);

        /// <summary>
        /// 小红气预订转本地餐台预约
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult Wct3ReservationToLocalRes(string uuid, string wct3ResNo, string tableNo, string operId);
    }
}
