/*
 * Registration SMS request carrying a mobile number, a MAC value and a product code, as taken by
 * SendSmS.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 注册发送短信 
    /// </summary>
    public class RegistSmSModel
    {
        public string Mobile { get; set; }
        public string Mac { get; set; }
        public string ProductCode { get; set; }
    }
}
