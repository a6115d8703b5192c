namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Reservation operations, mirroring the socket contract IReservation. The marketerId parameter
    /// defaults to null in both, so callers may leave it out.
    /// </summary>
    public interface IReservationService : IBaseBusiness
    {
        /// <summary>
        /// 预订桌位图
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="busType"></param>
        /// <param name="querDate"></param>
        /// <returns></returns>
        APIResult QuerReservationTableData(string uuid, string busType, string querDate);

        /// <summary>
        /// 今日预订数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="querDate"></param>
        /// <returns></returns>
        APIResult QuerReservationListData(string uuid, string querDate,string queryType);

        /// <summary>
        /// 营销员预订
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="resDate"></param>
        /// <param name="city"></param>
        /// <param name="resPresonName"></param>
        /// <param name="resPhone"></param>
        /// <param name="presonNum"></param>
        /// <param name="arriveDate"></param>
        /// <param name="saveDate"></param>
        /// <param name="showResInfoTime"></param>
        /// <param name="operId"></param>
        /// <param name="memo"></param>
        /// <param name="marketerId"></param>
        /// <returns></returns>
        APIResult ReservationNew(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate,string showResInfoTime,string operId, string memo, string marketerId = null);

        /// <summary>
        /// 诚意预约
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="resDate"></param>
        /// <param name="city"></param>
        /// <param name="resPresonName"></param>
        /// <param name="resPhone"></param>
        /// <param name="presonNum"></param>
        /// <param name="arriveDate"></param>
        /// <param name="saveDate"></param>
        /// <param name="memo"></param>
        /// <param name="marketerId"></param>
        /// <returns></returns>
        APIResult Reservation(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate,  string operId,string memo, string marketerId = null);

        /// <summary>
        /// 挂起预订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="reservaNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult ReservationOperTable(string uuid, string tableNo, string reservaNo, string operId);

        /// <summary>
        /// 取消预订
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="reservaNo"></param>
        /// <param name="operId"></param>
        /// <param name="reson"></param>
        /// <returns></returns>
        APIResult CancelReservation(string uuid, string reservaNo, string operId, string reson);

        /// <summary>
        /// 取消WCT3预约
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="wct3ResNo"></param>
        /// <param name="operId"></param>
        /// <param name="reson"></param>
        /// <returns></returns>
        APIResult CancelWct3Reservation(string uuid, string wct3ResNo, string operId, string reson);

        /// <summary>
        /// WCT3预约转为本地预约
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="wct3ResNo"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult Wct3ReservationToLocalRes(string uuid, string wct3ResNo, string tableNo, string operId);
    }
}
