using System;

namespace Assistant.BossMiddleWare.Models
{
    /// <summary>
    /// Display row for a shop's product database: its location, status and QR code data.
    /// </summary>
    public class ProductViewItem
    {
        public string ShopId { get; set; }

        public string Ln { get; set; }

        public string ProductName { get; set; }

        /// <summary>
        /// A public field rather than a property, so data binding and serializers that only look at
        /// properties will not see it.
        /// </summary>
        public bool IsLoading = false;
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DataBaseInitialCatalog { get; set; }

        /// <summary>
        /// 数据库数据源
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// 数据库端口
        /// </summary>
        public string DataBasePort { get; set; }

        /// <summary>
        /// 数据库状态
        /// </summary>
        public string DataBaseStatus { get; set; }

        /// <summary>
        /// 二维码数据
        /// </summary>
        public byte[] QrcBuffer { get; set; }

        /// <summary>
        /// 商户二维码到期时间
        /// </summary>
        public DateTime QrcExpiredTime { get; set; }
    }
}
