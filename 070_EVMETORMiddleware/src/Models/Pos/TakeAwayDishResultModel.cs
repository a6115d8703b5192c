/*
 * Adds nothing to TakeAwayResponseBase's success, message and data fields; it only gives them a
 * type of their own.
 */
namespace EVMETOR.Middleware.Models.Pos
{
    public class TakeAwayDishResultModel:TakeAwayResponseBase
    {
    }
}
