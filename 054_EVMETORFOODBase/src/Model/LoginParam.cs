using System;
using System.Xml.Serialization;
namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// KeZhi会员验证参数 
    /// </summary>
    [Serializable]
    public class LoginParam
    {
        /// <summary>
        /// 会员手机号
        /// </summary>
        public string mobileNo { get; set; }
        /// <summary>
        /// 商户id
        /// </summary>
        public string shopId { get; set; }
        /// <summary>
        /// 快捷公司ID
        /// </summary>
        public string merchantId { get; set; }
        /// <summary>
        /// 查询密钥
        /// </summary>
        public string keyt { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string terminalNo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string operId { get; set; }
       

        
    }
}
