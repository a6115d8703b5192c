namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Mobile
{
    /// <summary>
    /// 菜品厨打设置和档口设置
    /// </summary>
    public class MobileDishKitchenModel
    {
        public string id { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string itemimg { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string itemname { get; set; }
        public string itemcode { get; set; }
        /// <summary>
        /// 厨打方式
        /// </summary>
        public string cdfs { get; set; }

        public string cpfs { get; set; }
        /// <summary>
        /// 厨打名称
        /// </summary>
        public string famc { get; set; }
        /// <summary>
        /// 厨打编号
        /// </summary>
        public int fabh { get; set; }
        /// <summary>
        /// 厨打名称
        /// </summary>
        public string cpfn { get; set; }
        /// <summary>
        /// 厨打编号
        /// </summary>
        public int cpbh { get; set; }
        /// <summary>
        /// 厨打模式
        /// </summary>
        public string cdmode { get; set; }
        /// <summary>
        /// 多单打印
        /// </summary>
        public bool dzd { get; set; }
    }
}
