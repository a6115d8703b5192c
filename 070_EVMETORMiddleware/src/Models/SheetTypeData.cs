/*
 * OnFoodNo holds "F2" and OffFoodNo holds "F1"; both are mutable static fields, not constants.
 */
namespace EVMETOR.Middleware.Models
{
    public class SheetTypeData
    {
        public static string OnFoodNo = "F2";
        public static string OffFoodNo = "F1";
    }
}
