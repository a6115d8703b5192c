/*
 * Two result holders for image uploads: one links a dish code to an image URL, the other pairs an
 * image name with its URL.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    public class UploadImgResultModel
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 微菜页图片链接地址
        /// </summary>
        public string WctImgUrl { get; set; }
    }
    public class UploadImgResultDataModel
    {
        public string ImgName { get; set; }
        public string ImgUrl { get; set; }
    }
}
