using System.Collections.Generic;

namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 客户端登录用户数据模型
    /// 
    /// 数据均从客户端账户接口返回
    /// </summary>
    public class UserProfile
    {
        public UserProfile()
        {
            this.Products = new List<Shop>();
        }

        public string WeiXinId { get; set; }

        /// <summary>
        /// 拥有的加盟商
        /// </summary>
        public IList<Shop> Products { get; set; }

        /// <summary>
        /// 所在区域
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// 最后登录账套
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 用户编码
        /// </summary>
        public string OperCode { get; set; }

        public string UserName { get; set; }

        public string UserMobile { get; set; }
    }
}
