/*
 * Holds one add-on item for a scan-to-order dish as plain virtual properties. The JsonProperty
 * attributes fix the lower-case JSON keys, so renaming a C# property keeps the wire format unless
 * the attribute string changes too.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// 扫码点餐附加菜
    /// </summary>
    [Serializable]
    public class BarCodeOrderDishMemoModel
    {
        [JsonProperty("id")]
        public virtual string Id
        {
            get;
            set;
        }
        [JsonProperty("name")]
        public virtual string Name
        {
            get;
            set;
        }
        [JsonProperty("count")]
        public virtual int Count
        {
            get;
            set;
        }
        [JsonProperty("price")]
        public virtual decimal Price
        {
            get;
            set;
        }

        /// <summary>
        /// qtyflag is carried as a string, and nothing here restricts its values.
        /// </summary>
        [JsonProperty("qtyflag")]
        public virtual string QtyFlag
        {
            get;
            set;
        }
    }
}
