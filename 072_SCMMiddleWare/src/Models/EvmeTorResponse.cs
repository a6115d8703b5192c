/*
 * Response envelope with a code, data and message that renders itself as JSON through ToString.
 * The parameterless constructor defaults to success, and the bool constructor maps true to
 * Successd and false to Failed. When IsFormat is set, serialization adds the custom double and int
 * converters and writes dates as yyyy-MM-dd, dropping the time. IsFormat itself is never
 * serialized.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SCM.Core.Utility;
using SCM.MiddleWare.Models;


namespace SCM.MiddleWare.Models
{
    public class EvmeTorResponse
    {
        public EvmeTorResponse()
        {
            this.Code = EvmeTorCode.Successd;
        }

        public EvmeTorResponse(bool state)
        {
            this.Code = state ? EvmeTorCode.Successd : EvmeTorCode.Failed;
        }

        [JsonIgnore]
        public bool IsFormat { get; set; }

        public EvmeTorCode Code { set; get; }

        public virtual object Data { set; get; }

        public string Message { set; get; }

        public override string ToString()
        {
            if (!IsFormat)
                return JsonUtility.SerializeJson(this);

            return JsonUtility.SerializeJson(this,new DoubleCustomConverter(),
                new IntCustomConverter(),
                new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd" });
        }
    }
}
