/*
 * Lists product editions by name, with implicit values zero through five.
 */
using System.Web;

namespace EVMETOR.Food.Middleware.Models.MobileShop
{
    public enum ProductNames
    {
        汇食客9,
        汇食客9总部,
        星食客3,
        星食客3总部,
        美食家3,
        食通天8
    }
}
