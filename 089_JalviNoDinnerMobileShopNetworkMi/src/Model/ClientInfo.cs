/*
 * Describes the installed client product: display name, product code, version, device number and
 * registration data. The enum constructor fills ProductName and ProductCode as a pair from a fixed
 * table, and the caller sets the remaining properties.
 */
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 客户端信息
    /// </summary>
    public class ClientInfo
    {
        /// <summary>
        /// Leaves every property at its default; ProductName and ProductCode stay null until
        /// assigned.
        /// </summary>
        public ClientInfo()
        {

        }

        /// <summary>
        /// Each listed enum value sets name and code together. The switch has no default, so a
        /// value not listed leaves both null, the same as the parameterless constructor.
        /// </summary>
        public ClientInfo(ProductNames product)
        {
            switch (product)
            {
                case ProductNames.星食客3:
                    ProductName = "星食客3";
                    ProductCode = "isscyms3";
                    break;
                case ProductNames.美食家3:
                    ProductName = "美食家3";
                    ProductCode = "issmsj3";
                    break;
                case ProductNames.美食家云:
                    ProductName = "美食家云";
                    ProductCode = "issmsjy";
                    break;
                case ProductNames.食通天8:
                    ProductName = "食通天8";
                    ProductCode = "issrestv8";
                    break;
                case ProductNames.星食客3总部:
                    ProductName = "星食客3总部";
                    ProductCode = "isscyms3bs";
                    break;
                // If this code is used as an announcement's ProductId,
                // AnnouncementInfoModel.ProductName shows its unknown label, because its switch
                // has no case for it.
                case ProductNames.美食家3独立门店:
                    ProductName = "美食家3独立门店";
                    ProductCode = "issmsj3bs";
                    break;
                case ProductNames.汇食客9:
                    ProductName = "汇食客9";
                    ProductCode = "isshsk9";
                    break;
                case ProductNames.汇食客9总部:
                    ProductName = "汇食客9总部";
                    ProductCode = "isshsk9bs";
                    break;
                case ProductNames.美食家烘焙:
                    ProductName = "美食家烘焙";
                    ProductCode = "msjbake";
                    break;
                case ProductNames.美食家集团版:
                    ProductName = "美食家集团版";
                    ProductCode = "msjclique";
                    break;

            }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 产品代码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 产品版本号
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// 注册码(设备号)
        /// </summary>
        public string LockNo { get; set; }

        /// <summary>
        /// 数据库统一生成标识号
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// 注册日期
        /// </summary>
        public DateTime RegistDate { get; set; }


    }
}
