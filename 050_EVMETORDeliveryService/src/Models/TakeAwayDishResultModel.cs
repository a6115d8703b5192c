/*
 * Pairs a success flag and message with an untyped payload object; IsSucess defaults to false.
 */
namespace EVMETOR.DeliveryService.Models
{
    /// <summary>
    /// 返回的请求结果模型
    /// </summary>
    public  class TakeAwayDishResultModel
    {
        public bool IsSucess { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }
    }
}
