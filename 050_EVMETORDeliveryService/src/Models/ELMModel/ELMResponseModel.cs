/*
 * Holds a response with a string code, untyped data, a message and a request id.
 */
namespace EVMETOR.DeliveryService.Models.ELMModel
{
    public class ELMResponseModel
    {
        public string code { get; set; }
        public object data { get; set; }
        public string message { get; set; }
        public string request_id { get; set; }
    }
}
