using Newtonsoft.Json;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// 通用工具
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 序列化为JSON(忽略标记为JsonIgnore的成员)
        /// </summary>
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
