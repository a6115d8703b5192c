using JalviNo.SocketBase;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    /// <summary>
    /// 预订相关服务
    /// </summary>
    public interface IReservation : ISocketServiceBase
    {
        /// <summary>
        /// 查询预约桌位图
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="busType"></param>
        /// <param name="querDate"></param>
        /// <returns>
        /// 统一返回格式：
        /// Data:{
        ///       booking1:[
        ///         {
        ///                 'TableNo': "A01",
        ///                 'typeNo': "B01",
        ///                 'candinner': "Y",
        ///                 'status': "1",
        ///                 'statusName': "已开台",
        ///                 'personcost': "108.83",
        ///                 'mincost': 1154.16,
        ///                 'Color': -1,
        ///                 'SeatNum': 8,
        ///                 'OpenBillDate': "2017-01-17 16:58:33",
        ///                 'allowhot': "2",
        ///                 'PersonNum': "0",
        ///                 'DishNum': 10,
        ///                 'cost_price': 680.9,
        ///                 'Bill_No': "MB170117000001",
        ///                 'FromTable': "",
        ///                 'BookingGuestCount': 10,
        ///                 'BookingBillInfo': ""
        ///               }
        ///         ],
        ///         'MyBooking2:[],
        ///         'SeatPosition3':{
        ///         'watch':[
        ///             {
        ///                 'id': "WA001",
        ///                 'top': "0",
        ///                 'left': "0",
        ///                 'mins': "",
        ///                 'onTable': "NO001",
        ///                 'status': "1",
        ///                 'statusName': "已开台",
        ///                 'Color': -1,
        ///                 'allowhot': "2",
        ///                 'SeatCnt': 8,
        ///                 'PersonNum':""
        ///             }
        ///         ],
        ///         'door':[]
        ///       }
        /// }
        /// </returns>
        APIResult QuerReservationTableData(string uuid, string busType, string querDate);

        /// <summary>
        /// 预约弹出框的数据量
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="querDate"></param>
        /// <param name="queryType">0=今日数据量；1=明日数据量；2=本周数据量；其他：查询当前就餐时间前后1小时的数据量</param>
        /// <returns>
        ///统一返回格式
        ///jsonData:{
        ///    "Success":true,
        ///    "Data":{
        ///        "tableRes":9,//桌位预订数量，前端程序已经作《排号+预约》
        ///        "tableQueuing":0,//桌位排号数量，没用的参数
        ///        "queuing":1,//排号数量
        ///        "reservation":7,//预约数量（上面已经加了1个排号），所以实际就餐时候可以显示2
        ///        "buffetMealEndTime":"16:49",//自助就餐最近结束时间
        ///        "clientTableNoOfReserve":"3",//上一个进行预约的机位
        ///        "reservationStatus":[
        ///            {
        ///                "COUNT(*)":2,//2
        ///                "Vch_Operator":"ST006",//预约人员
        ///                "SW":0,//未开台
        ///                "KT":1,//开台
        ///                "HS":1//已经开台结账
        ///            }
        ///        ]
        ///    }
        ///}
        /// </returns>
        APIResult QuerReservationListData(string uuid, string querDate, string queryType);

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
        APIResult ReservationNew(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate,  string showResInfoTime,string operId, string memo, string marketerId = null);

        /// <summary>
        /// 预订服务
        /// </summary>
        /// <param name="resDate">预订日期</param>
        /// <param name="city">预约来源</param>
        /// <param name="resPresonName">预约人姓名</param>
        /// <param name="resPhone">预约人电话</param>
        /// <param name="presonNum">预约人数</param>
        /// <param name="arriveDate">到店日期</param>
        /// <param name="saveDate">保持开台日期</param>
        /// <param name="memo">备注</param>
        /// <returns>预约流水号</returns>
        APIResult Reservation(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate,  string operId, string memo, string marketerId = null);
        /// <summary>
        /// Parameter order is uuid, tableNo, reservaNo, operId, matching
        /// IReservationService.ReservationOperTable. All are strings, so a swapped argument still
        /// compiles.
        /// </summary>
        APIResult ReservationOperTable(string uuid, string tableNo ,string reservaNo, string operId);

        /// <summary>
        /// reson carries the cancel reason; the order is uuid, reservaNo, operId, reson.
        /// </summary>
        APIResult CancelReservation(string uuid,  string reservaNo,string operId, string reson);

        /// <summary>
        /// 取消WCT3预约
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="wct3ResNo"></param>
        /// <param name="operId"></param>
        /// <param name="reson"></param>
        /// <returns></returns>
        APIResult CancelWct3Reservation(string uuid,string wct3ResNo,string operId,string reson);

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
