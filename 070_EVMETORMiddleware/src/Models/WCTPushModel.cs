/*
 * Three virtual strings: a key, a type and a result.
 */
namespace EVMETOR.Middleware.Models
{
    public class WCTPushModel
    {
        public virtual string key { get; set; }
        public virtual string type { get; set; }
        public virtual string result { get; set; }
    }
}
