/*
 * Handles table reservations over ASP.NET Web API. It lists reservations and table availability,
 * creates local reservations, opens a table for a reservation, cancels reservations, and converts
 * or cancels reservations identified by a wct3 number. Each GET action passes its query-string
 * arguments unchanged to an IReservationService created in the constructor and returns its
 * APIResult. Dates such as resDate and arriveDate travel as strings, so the controller does no
 * date parsing.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using Newtonsoft.Json;

using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.ClientService.Services;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    public class ReservationController : ApiController, IReservation,ISocketServiceBase
    {
        /// <summary>
        /// Assigned once in the constructor and used by every action.
        /// </summary>
        IReservationService _reservationService = null;

        public ReservationController()
        {
            this._reservationService = ServiceFactory.CreateService<IReservationService>();
        }

        [HttpGet]
        public APIResult CancelReservation(string uuid,string reservaNo, string operId, string reson)
        {
            // reservaNo names a local reservation, whereas CancelWct3Reservation cancels by
            // wct3ResNo; both take an operator and a reason.
            return this._reservationService.CancelReservation(uuid,reservaNo, operId, reson);
        }

        [HttpGet]
        public APIResult CancelWct3Reservation(string uuid, string wct3ResNo, string operId, string reson)
        {
            return this._reservationService.CancelWct3Reservation(uuid, wct3ResNo, operId, reson);
        }

        [HttpGet]
        public APIResult QuerReservationListData(string uuid,string querDate, string queryType)
        {
            // querDate is a string passed on unparsed, and queryType selects which list the
            // service builds.
            return this._reservationService.QuerReservationListData(uuid, querDate, queryType);
        }

        [HttpGet]
        public APIResult QuerReservationTableData(string uuid,string busType, string querDate)
        {
            // busType comes before querDate here, the reverse of the argument order in
            // QuerReservationListData.
            return this._reservationService.QuerReservationTableData(uuid, busType, querDate);
        }

        [HttpGet]
        public APIResult ReservationNew(string uuid, string tableNo, 
            string resDate, string city, 
            string resPresonName, string resPhone, string presonNum,
            string arriveDate, string saveDate,
            string showResInfoTime, string operId, string memo, string marketerId = null)
        {
            // ReservationNew takes the same fields as Reservation plus showResInfoTime, inserted
            // before operId. marketerId defaults to null, so it is the only parameter a client may
            // leave out of the query string and still reach this action.
            return this._reservationService.ReservationNew(uuid,tableNo, resDate, city, 
                resPresonName, resPhone, presonNum, arriveDate, saveDate,showResInfoTime, operId, memo, marketerId);
        }

        [HttpGet]
        public APIResult Reservation(string uuid,string tableNo,
            string resDate, string city,
            string resPresonName, string resPhone, string presonNum, 
            string arriveDate, string saveDate,string operId, string memo, string marketerId = null)
        {
            // The same as ReservationNew without showResInfoTime, and marketerId is again optional
            // and passed through even when null.
            return this._reservationService.Reservation(uuid,tableNo, resDate,
                city,resPresonName,resPhone,presonNum,arriveDate,saveDate,operId,memo, marketerId);
        }

        [HttpGet]
        public APIResult ReservationOperTable(string uuid,string tableNo, string reservaNo, string operId)
        {
            // tableNo comes before reservaNo, the order the service method expects.
            return this._reservationService.ReservationOperTable(uuid,tableNo, reservaNo, operId);
        }

        [HttpGet]
        public APIResult Wct3ReservationToLocalRes(string uuid,string wct3ResNo, string tableNo, string operId)
        {
            // Turns a wct3 reservation into a local one on tableNo, with the reservation number
            // first and the table second, unlike ReservationOperTable.
            return this._reservationService.Wct3ReservationToLocalRes(uuid, wct3ResNo,tableNo, operId);
        }
    }
}
