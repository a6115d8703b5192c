/*
 * Holds a supplier's login account: login name, password, supplier number and name, and a string
 * enable flag.
 */
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商账号模型
    /// </summary>
    public class ProviderAccountModel : BaseViewModel
    {
        public ProviderAccountModel()
        {
            // Every new account starts with IsEnable set to "N" rather than null.
            this.IsEnable = "N";
        }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public string ProviderNo { get; set; }
        public string IsEnable { get; set; }
        public string ProviderName { get; set; }
    }

}
