/*
 * Request body carrying a single dogno string, null until set.
 */
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    public class BossAdRequestModel
    {
        public string dogno { get; set; }
    } 
}
