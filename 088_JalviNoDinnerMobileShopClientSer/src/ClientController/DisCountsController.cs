/*
 * Receives discount requests over ASP.NET Web API and passes each one, with its arguments
 * unchanged, to an IDisCountsService that ServiceFactory supplies when the controller is built.
 * Each action returns that service's APIResult. Every action accepts both GET and POST, and all
 * parameters are simple types, so they bind from the query string.
 */
using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.ClientService.Services;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    /// <summary>
    /// Because this class implements IDisCounts and ISocketServiceBase, these action signatures are
    /// tied to those interfaces, and a parameter change must be made in both places.
    /// </summary>
    public class DisCountsController : ApiController, IDisCounts, ISocketServiceBase
    {
        IDisCountsService _disCountsService = null;
        public DisCountsController()
        {
            this._disCountsService = ServiceFactory.CreateService<IDisCountsService>();
        }

        /// <summary>
        /// No parameter has a default, so Web API selects this action only when every name appears
        /// in the query string, even with an empty value.
        /// </summary>
        [AcceptVerbs("Get", "Post")]
        public APIResult Project(string uuid,
         string billno,
         string tableno,
         string projectno,
         string as_reason,
         string operId,
         string memberno)
        {
            return this._disCountsService.Project(uuid, billno, tableno, projectno, as_reason, operId, memberno);
        }

        [AcceptVerbs("Get", "Post")]
        public APIResult Whole(string uuid,
               string billno,
               string tableno,
               decimal int_discount,
               string as_reason,
               string operId,
               string memberno)
        {
            // int_discount binds as a decimal, so fractional values such as 8.5 reach the service
            // unchanged.
            return this._disCountsService.Whole(uuid, billno, tableno, int_discount, as_reason, operId, memberno);
        }

        [AcceptVerbs("Get", "Post")]
        public APIResult CheckLimit(string uuid, decimal num_discount, string operId)
        {

            // Only uuid, the discount amount and the operator are sent, with no bill or table
            // number.
            return this._disCountsService.CheckLimit(uuid, num_discount, operId);
        }
        [AcceptVerbs("Get", "Post")]
        public APIResult CheckVoucher(string uuid, decimal costAmount, string ticketNo)
        {
            return this._disCountsService.CheckVoucher(uuid, costAmount, ticketNo);
        }

        [AcceptVerbs("Get", "Post")]
        public APIResult ClearDisCounts(string uuid, string tableno, string kind, string operId)
        {
            // kind is passed on as free text, and the service decides which discounts it clears
            // for the table.
            return this._disCountsService.ClearDisCounts(uuid, tableno, kind, operId);
        }
    }
}
