/*
 * Handles dish warning requests over ASP.NET Web API by passing each call unchanged to an
 * IDishWarnService built in the constructor and returning its APIResult. The actions add a warning
 * for a dish and spec, cancel one, and query by uuid, and all of them accept GET or POST.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

using Newtonsoft.Json;

using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.ClientService.Services;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    public class DishWarnController : ApiController, ISocketDishWarn, ISocketServiceBase
    {
        IDishWarnService dishWarnService = null;

        public DishWarnController()
        {
            this.dishWarnService = ServiceFactory.CreateService<IDishWarnService>();
        }

        [AcceptVerbs("Get", "Post")]
        public APIResult AddWarn(string uuid, 
            string dishNo, 
            string dishSpec,
            string beginDate,
            string endDate,
            int num_warn,
            int num_warn_inform,
            string operId)
        {
            // beginDate and endDate stay strings here, so the controller does no date parsing.
            // num_warn and num_warn_inform must be valid integers in the query.
            return this.dishWarnService.AddWarn(uuid, dishNo, dishSpec, beginDate, endDate, num_warn, num_warn_inform, operId);
        }

        [AcceptVerbs("Get", "Post")]
        public APIResult Cancel(string uuid,
         string dishNo,
         string dishSpec,
         string operId)
        {
            // A warning is identified by dishNo plus dishSpec, the same pair that AddWarn takes.
            return this.dishWarnService.Cancel(uuid, dishNo, dishSpec, operId);
        }

        [AcceptVerbs("Get", "Post")]
        public APIResult Query(string uuid)
        {
                return this.dishWarnService.Query(uuid);
          
        }
    }
}
