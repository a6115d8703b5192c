/*
 * Base data download service: derives from BaseMobileShop and implements IDownloadBaseData, adding
 * no members.
 */
using WebService.Model.Message.MobileShop;
using WebService.Model.Message.MobileShop.Request;
using WebService.Model.MobileShop;
using WebService.Model.MobileShop.Request.DishWarn;
using WebService.Service.MobileShop.Interface;

namespace WebService.Service.MobileShop
{
    public class DownloadBaseData : BaseMobileShop, IDownloadBaseData
    {

    }
}
