namespace EVMETOR.Middleware.Models.Sys
{
    /// <summary>
    /// Links a branch to its mini-program shop id and port. All fields are strings and start null.
    /// </summary>
    public class MicroShopRetistInfoModel
    {

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 微外卖小程序ShopId
        /// </summary>
        public string ShopId { get; set; }

        public string Mobile { get; set; }
        /// <summary>
        /// 小程序端口
        /// </summary>
        public string Port { get; set; }

    }
}
