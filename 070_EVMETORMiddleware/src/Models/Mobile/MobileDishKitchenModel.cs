namespace EVMETOR.Middleware.Models.Mobile
{
    /// <summary>
    /// Kitchen routing settings for one dish. fabh and cpbh are integers while the other codes are
    /// strings, so a mapper must convert them.
    /// </summary>
    public class MobileDishKitchenModel
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 菜品图片
        /// </summary>
        public string itemimg { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string itemname { get; set; }

        /// <summary>
        /// 菜品代码
        /// </summary>
        public string itemcode { get; set; }

        /// <summary>
        /// 出单方式
        /// </summary>
        public string cdfs { get; set; }

        /// <summary>
        /// 厂牌分厨
        /// </summary>
        public string cpfs { get; set; }

        /// <summary>
        /// 厂商编码
        /// </summary>
        public string famc { get; set; }

        /// <summary>
        /// 分厨编码
        /// </summary>
        public int fabh { get; set; }

        /// <summary>
        /// 厂牌名称
        /// </summary>
        public string cpfn { get; set; }

        /// <summary>
        /// 厂牌编码
        /// </summary>
        public int cpbh { get; set; }

        /// <summary>
        /// 出单模式
        /// </summary>
        public string cdmode { get; set; }

        /// <summary>
        /// 电子单模式：True标识停用
        /// </summary>
        public bool dzd { get; set; }
    }

}
