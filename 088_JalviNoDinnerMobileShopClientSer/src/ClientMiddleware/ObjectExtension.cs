using Newtonsoft.Json;

namespace JalviNo.Dinner.MobileShop.ClientMiddleware.Common
{
    public static class ObjectExtension
    {
        /// <summary>
        /// 转为文本：null 为空串，字符串原样，其余对象序列化为 JSON（日志和服务参数用）
        /// </summary>
        public static string ToStr(this object obj)
        {
            if (obj == null)
            {
                return "";
            }
            string text = obj as string;
            return text ?? JsonConvert.SerializeObject(obj);
        }
    }
}
