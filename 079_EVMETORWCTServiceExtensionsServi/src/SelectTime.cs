/*
 * Plain data holder with a string Id and a string Name.
 */
namespace EVMETOR.WCTServiceExtensions.Service
{
    public class SelectTime
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
