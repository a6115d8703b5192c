/*
 * Describes one announcement with its product, version, title, content and publish time.
 * ProductName is worked out from ProductId on every read and has no setter, so it cannot be
 * assigned and is never stored on its own.
 */
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 通知公告信息模型
    /// </summary>
    [Serializable]
    public class AnnouncementInfoModel
    {
        /// <summary>
        /// 消息产品Id
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// Maps ProductId to a display name by exact, case-sensitive match; a null, empty or
        /// unlisted id falls to the default label, e.g. "isscyms3" matches while "ISSCYMS3" does
        /// not.
        /// </summary>
        public string ProductName
        {
            get
            {
                var productName = "";

                switch (ProductId)
                {
                    case "isscyms3":
                        productName = "星食客3.5";
                        break;
                    case "isscyms3bs":
                        productName = "星食客3.5直连总部";
                        break;
                    case "issrestv8":
                        productName = "食通天8";
                        break;
                    case "issmsj3":
                        productName = "美食家3";
                        break;
                    case "issmsjy":
                        productName = "美食家云";
                        break;
                    case "msjbake":
                        productName = "美食家烘焙";
                        break;
                    case "msjclique":
                        productName = "美食家集团版";
                        break;
                    case "isshsk9":
                        productName = "汇食客9";
                        break;
                    case "isshsk9bs":
                        productName = "汇食客9直连总部";
                        break;
                    // Product codes that ClientInfo assigns but this switch lacks, such as
                    // "issmsj3bs", also land here if used as ProductId.
                    default:
                        productName = "未知";
                        break;
                }

                return productName;
            }
        }

        /// <summary>
        /// 消息产品版本号
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime CreateDate { get; set; }


    }
}
