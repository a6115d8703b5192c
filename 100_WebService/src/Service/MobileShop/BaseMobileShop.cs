/*
 * Base for the mobile shop services, extending BaseService and implementing IBaseMobileShop.
 */
using WebService.Model.Message.MobileShop;
using WebService.Model.Message.MobileShop.Request;
using WebService.Model.MobileShop;
using WebService.Model.MobileShop.Request.DishWarn;
using WebService.Service.MobileShop.Interface;

namespace WebService.Service.MobileShop
{
    public class BaseMobileShop : BaseService, IBaseMobileShop
    {
        /// <summary>
        /// Each test method returns a fixed string and ignores its arguments, so a reply shows only
        /// that the call reached this class.
        /// </summary>
        public string test()
        {
            return "成功";
        }

        public string testpost(BaseMobileShopApiRequest request, BaseMobileShopApiRequest request1)
        {
            return "成功";
        }

        public string testpost1(BaseMobileShopApiRequest request)
        {
            return "成功1";
        }

        public string testpost2(string uuid, BaseMobileShopApiRequest request)
        {
            return "成功2";
        }
    }
}
