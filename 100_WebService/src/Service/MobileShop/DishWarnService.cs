/*
 * Dish warning service on top of BaseMobileShop; each of its operations returns a newly
 * constructed APIResult without reading its request.
 */
using WebService.Model.Message.MobileShop;
using WebService.Model.MobileShop.Request.DishWarn;
using WebService.Service.MobileShop.Interface;

namespace WebService.Service.MobileShop
{
    public class DishWarnService : BaseMobileShop, IDishWarnService
    {
        public APIResult Cancel(CancelRequest request)
        {
            return new APIResult();
        }

        public APIResult Query(QueryRequest request)
        {
            return new APIResult();
        }

        public APIResult AddWarn(AddWarnRequest request)
        {
            return new APIResult();
        }

    }
}
