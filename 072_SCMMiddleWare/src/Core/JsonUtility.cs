using System;
using Newtonsoft.Json;

namespace SCM.Core.Utility
{
    /// <summary>
    /// JSON序列化
    /// </summary>
    public static class JsonUtility
    {
        public static string SerializeJson(object obj, params JsonConverter[] converters)
        {
            return JsonConvert.SerializeObject(obj, converters);
        }
    }

    /// <summary>
    /// 格式化输出的小数:保留两位小数,空值输出0
    /// </summary>
    public class DoubleCustomConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            Type type = Nullable.GetUnderlyingType(objectType) ?? objectType;
            return type == typeof(double) || type == typeof(decimal) || type == typeof(float);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value == null ? 0M : Math.Round(Convert.ToDecimal(value), 2, MidpointRounding.AwayFromZero));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null || (reader.TokenType == JsonToken.String && string.IsNullOrEmpty((string)reader.Value)))
            {
                return Nullable.GetUnderlyingType(objectType) != null ? null : Activator.CreateInstance(objectType);
            }
            return Convert.ChangeType(reader.Value, Nullable.GetUnderlyingType(objectType) ?? objectType);
        }
    }

    /// <summary>
    /// 格式化输出的整数:空值输出0
    /// </summary>
    public class IntCustomConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            Type type = Nullable.GetUnderlyingType(objectType) ?? objectType;
            return type == typeof(int) || type == typeof(long);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value == null ? 0L : Convert.ToInt64(value));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null || (reader.TokenType == JsonToken.String && string.IsNullOrEmpty((string)reader.Value)))
            {
                return Nullable.GetUnderlyingType(objectType) != null ? null : Activator.CreateInstance(objectType);
            }
            return Convert.ChangeType(reader.Value, Nullable.GetUnderlyingType(objectType) ?? objectType);
        }
    }
}
