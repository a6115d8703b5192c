/*
 * Carries a dish's number, name, picture URL, memo, sequence number and picture bytes, which stay
 * null until set.
 */
using System.Web;

namespace EVMETOR.Food.Middleware.Models.SaoMa
{
    public class SaoMaDishPic
    {
        public string DishNo { get; set; }
        public string DishName { get; set; }
        public string PicUrl { get; set; }
        public string DishMemo { get; set; }
        public int SerialNumber { get; set; }

        public byte[] PicpictureByte { get; set; }
    }
}
