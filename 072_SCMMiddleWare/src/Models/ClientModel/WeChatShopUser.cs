/*
 * Holds a WeChat user bound to a shop, with JSON-ignored display properties computed from the
 * stored fields. IsEnabled is a string, and only "1" counts as enabled; any other value, including
 * null, reads as disabled.
 */
using System;
using Newtonsoft.Json;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 客户端 微信下门店用户，用于微信端扫描微信Id登录
    /// </summary>
    public class WeChatShopUser
    {
        public string Ln { get; set; }
        public string WeiXinId { get; set; }
        public string Mobile { get; set; }
        public string RalvibexId { get; set; }
        public string ShopId { get; set; }
        public string ShopCode { get; set; }
        public string ShopName { get; set; }
        public string UserName { get; set; }
        public DateTime CreateTime { get; set; }
        [JsonIgnore]
        public string FormatCreateTime
        {
            get
            {
                // Formats CreateTime with a fixed 24-hour year-month-day pattern on each read.
                return CreateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        public string SysRoleCode { get; set; }
        public string ProductCode { get; set; }
        public string IsEnabled { get; set; }
        public string ProductName { get; set; }
        [JsonIgnore]
        public string EnableText 
        {
            get
            {
                return "1".Equals(IsEnabled) ? "启用":"禁用";
            }
        }
        [JsonIgnore]
        public string ReverseEnableText
        {
            get
            {
                // Always gives the opposite label to EnableText for the same IsEnabled value.
                return "1".Equals(IsEnabled) ? "禁用" : "启用";
            }
        }
        [JsonIgnore]
        public string Option
        {
            get
            {
                // Constant text that does not depend on the user's state.
                return "解除绑定";
            }
        }
    }
}
