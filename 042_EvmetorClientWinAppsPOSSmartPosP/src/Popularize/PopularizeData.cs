namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Popularize
{
    /// <summary>
    /// 下拉菜单图片
    /// </summary>
    public class PopularizeData
    {
        /// <summary>
        /// 图片Url
        /// </summary>
        public string ImgUrl { set; get; }

        /// <summary>
        /// 跳转Url
        /// </summary>
        public string JumpUrl { set; get; }

        /// <summary>
        /// 图片类型
        /// </summary>
        public int ImgType { set; get; }

        /// <summary>
        /// 跳转类型
        /// </summary>
        public int JumpType { set; get; }
    }
}
