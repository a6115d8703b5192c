using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// An option item for a dish picker. Select is a string, not a bool.
    /// </summary>
    [Serializable]
    public class DishStatusModel
    {
        /// <summary>
        /// 是否被选中
        /// </summary>
        public virtual string Select { get; set; }
        /// <summary>
        /// 菜品流水
        /// </summary>
        public virtual string Id { get; set; }
        /// <summary>
        /// 菜品编码-菜品名称
        /// </summary>
        public virtual string Text { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public virtual string Value { get; set; }
    }
}
