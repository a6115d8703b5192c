using Newtonsoft.Json;

namespace EVMETOR.Utility
{
    /// <summary>
    /// JSON serializer shared by the updater's server calls.
    /// </summary>
    public class JsonDataContractJsonSerializer
    {
        private static readonly JsonDataContractJsonSerializer _instance = new JsonDataContractJsonSerializer();

        public static JsonDataContractJsonSerializer Instance
        {
            get { return _instance; }
        }

        public string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
