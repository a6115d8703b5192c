using Newtonsoft.Json;

namespace WCT3.PBWebBrowser
{
    /// <summary>
    /// 接口返回的Json反序列化。模型类标有[Serializable]，按属性名（即Json字段名）取值。
    /// </summary>
    public class JsonDataContractJsonSerializer
    {
        private static readonly JsonDataContractJsonSerializer m_instance = new JsonDataContractJsonSerializer();

        public static JsonDataContractJsonSerializer Instance { get { return m_instance; } }

        public T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
