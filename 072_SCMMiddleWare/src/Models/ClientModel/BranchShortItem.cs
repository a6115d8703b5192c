/*
 * Short branch record with code, name and area.
 */
using System;using Newtonsoft.Json;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 店信息
    /// </summary>
    public class BranchShortItem
    {
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        /// <summary>
        /// Set in memory but left out of JSON by JsonIgnore, so it is neither written nor read
        /// during serialization.
        /// </summary>
        [JsonIgnore]
        public bool IsCenter { get; set; }
        public string AreaNo { get; set; }
        public string AreaName { get; set; }
    }
}
