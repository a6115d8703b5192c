using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.BaiDuModel
{
    /// <summary>
    /// Reply body for a menu request; errorno and error are both strings, so success is checked by
    /// string comparison, not numeric.
    /// </summary>
    public class BD_Body
    {
        /// <summary>
        /// 错误码
        /// <para>字符串 0表示请求成功</para>
        /// </summary>
        public string errorno
        {
            // "0" means success; compare as text.
            get;
            set;
        }
        /// <summary>
        /// 错误描述
        /// <para>字符串 success – 请求成功 / error - 请求失败</para>
        /// </summary>
        public string error
        {
            get;
            set;
        }
        /// <summary>
        /// 菜单
        /// </summary>
        public List<BD_DishMenu> data { get; set; }
    }
}
