using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 可选配料类别
    /// </summary>
    public class IngredientCategory
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 配料类别名称
        /// </summary>
        public string Name { get; set; }
    }
}
