/*
 * Parameters for adding a user to usage statistics. The snake_case property names are kept as they
 * are, so a serializer that uses property names sends them in exactly this form.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 添加用户统计的参数
    /// </summary>
    public class AddUserDataModel
    {
        public string merchant_id { get; set; }
        public string user_no { get; set; }
        public string user_name { get; set; }
        public string dog_no { get; set; }
        public string product_no { get; set; }
        public string product_name { get; set; }
        public string ip_url { get; set; }
        public string protocol_type { get; set; }
        public string operation_info { get; set; }
        public string tel_no { get; set; }
        public string version_no { get; set; }
    }
}
