/*
 * Two result shapes: a dish number with its image URL, and an image name with its URL.
 */
namespace EVMETOR.Middleware.Models
{
    public class UploadImgResultModel
    {
        public string DishNo { get; set; }
        public string WctImgUrl { get; set; }
    }
    public class UploadImgResultDataModel
    {
        public string ImgName { get; set; }

        public string ImgUrl { get; set; }
    }
}
