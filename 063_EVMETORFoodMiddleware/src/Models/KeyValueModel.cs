/*
 * Serializable key/value string pair with an integer Count that is zero when unset.
 */
using System;

namespace EVMETOR.Food.Middleware.Models
{
    [Serializable]
    public class KeyValueModel
    {
        public string Key { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// 附加基础统计计数变量
        /// </summary>
        public int Count { get; set; } 
    }
}
