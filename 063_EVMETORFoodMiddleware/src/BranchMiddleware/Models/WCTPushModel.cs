/*
 * Push message record with three virtual string fields, key, type and result, and no logic of its
 * own.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 微菜页推送消息
    /// </summary>
    public class WCTPushModel
    {
        public virtual string key { get; set; }
        public virtual string type { get; set; }
        public virtual string result { get; set; }
    }

}
