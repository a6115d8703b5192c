/*
 * Tags a class with a product code, which ServiceFactory compares with the configured product to
 * pick a service.
 */
using System;

namespace EVMETOR.Mobile.Common
{
    /// <summary>
    /// 标识服务类所属的产品线
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ProductFlagAttribute: Attribute
    {
        public ProductCodes ProductCode { get; set; }
        public ProductFlagAttribute(ProductCodes productCode)
        {
            ProductCode = productCode;
        }
    }
}
