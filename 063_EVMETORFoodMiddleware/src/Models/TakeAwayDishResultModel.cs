/*
 * Adds no members; it only gives the TakeAwayResponseBase shape its own type.
 */
namespace EVMETOR.Food.Middleware.Models
{
    public class TakeAwayDishResultModel : TakeAwayResponseBase
    {
    }
}
