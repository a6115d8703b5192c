using System;

namespace EVMETOR.Food.Middleware.Models.MobileShop
{
    /// <summary>
    /// Client identity sent along with API calls.
    /// </summary>
    public class ClientInfo
    {
        /// <summary>
        /// 空构造
        /// </summary>
        public ClientInfo() { }
        /// <summary>
        /// 产品信息构造
        /// </summary>
        /// <param name="product"></param>
        public ClientInfo(ProductNames product)
        {
            // Any other product value leaves ProductName and ProductCode null.
            switch (product)
            {
                case ProductNames.星食客3总部:
                    this.ProductName = "星食客3总部";
                    this.ProductCode = "isscyms3bs";
                    break;
                case ProductNames.汇食客9总部:
                    this.ProductName = "汇食客9总部";
                    this.ProductCode = "isshsk9bs";
                    break;
            }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 软件版本
        /// </summary>
        public string ProductVersion { get; set; }
        /// <summary>
        /// 登记信息
        /// </summary>
        public string LockNo { get; set; }
        /// <summary>
        /// 客户端标识
        /// </summary>
        public string Guid { get; set; }
        /// <summary>
        /// 注册时间
        /// </summary>
        public DateTime RegistDate { get; set; }
    }
}
