/*
 * Pairs a type number with its display name.
 */
namespace EVMETOR.Middleware.Models.StoringWine
{
    public class WineLocalModel
    {
        public string TypeNo { get; set; }
        public string TypeName { get; set; }
    }
}
