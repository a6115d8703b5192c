namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 电子发票接口返回的错误信息
    /// </summary>
    public class SxEinvoiceErrorModel
    {
        public int code { get; set; }

        public string message { get; set; }

        public string details { get; set; }
    }
}
