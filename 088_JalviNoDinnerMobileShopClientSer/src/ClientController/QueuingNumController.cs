/*
 * Serves queue-number operations over ASP.NET Web API: listing the queue by table type, taking a
 * number, calling and passing numbers, opening a table for a queued customer, and printing a
 * ticket. Each GET action passes its query-string arguments unchanged to an IQueuingNumServices
 * instance created in the constructor and returns its APIResult.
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
    public class QueuingNumController : ApiController,IQueuingNum,ISocketServiceBase
    {
        /// <summary>
        /// Holds the IQueuingNumServices instance that every action calls.
        /// </summary>
        IQueuingNumServices reservationServices = null;

        public QueuingNumController()
        {
            this.reservationServices = ServiceFactory.CreateService<IQueuingNumServices>();
        }

        [HttpGet]
        public APIResult QuerQueuingList(string uuid, string tableType)
        {
            return this.reservationServices.QuerQueuingList(uuid, tableType);
        }

        [HttpGet]
        public APIResult TakeQueuing(string uuid, string phone, string memberNo, string presonNum)
        {
            // presonNum is a string here but an int in the table-opening actions, so this action
            // accepts any text for it.
            return this.reservationServices.TakeQueuing(uuid, phone, memberNo, presonNum);
        }

        [HttpGet]
        public APIResult CallQueuing(string uuid, string tableType, string cellNo)
        {
            return this.reservationServices.CallQueuing(uuid, tableType, cellNo);
        }

        [HttpGet]
        public APIResult OpernTableToQueuing(string uuid, string cellNo, string tableNo, int presonNum, string operId)
        {
            // OpenTableToQueuingNew differs from this action only by an extra billno, passed
            // second, and each calls its own service method.
            return this.reservationServices.OpernTableToQueuing(uuid, cellNo,tableNo, presonNum, operId);
        }
		
		[HttpGet]
		public APIResult OpenTableToQueuingNew(string uuid,string billno, string cellNo, string tableNo, int presonNum, string operId)
		{
			return this.reservationServices.OpenTableToQueuingNew(uuid, billno,cellNo, tableNo, presonNum, operId);
		}

        [HttpGet]
        public APIResult PassQueuing(string uuid,string cellNo)
        {
            // A queued number is identified by cellNo alone, without a table type.
            return this.reservationServices.PassQueuing(uuid, cellNo);
        }

        /// <summary>
        /// 打印票据
        /// </summary>
        /// <param name="quequeno">排队号</param>
        [HttpGet]
        public APIResult PrintNo(string quequeno)
        {
            // Unlike the other actions, printing takes no uuid, only the queue number.
            return this.reservationServices.PrintNo(quequeno);
        }
    }
}
