/*
 * Returns the image for a dish number as a raw HttpResponseMessage from the static DishImgService,
 * not wrapped in the APIResult that the other controllers return.
 */
using JalviNo.Dinner.MobileShop.ClientService.Services;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    public class PadDishImageController : ApiController
    {
        public System.Net.Http.HttpResponseMessage GetDishImageByNo(string uuid, string dishNo)
        {
            return DishImgService.GetDishImageByNo(uuid, dishNo);
        }
    }
}
