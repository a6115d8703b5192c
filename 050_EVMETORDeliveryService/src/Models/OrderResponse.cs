/*
 * Generic result wrapper: string error code and message plus an untyped object result.
 */
namespace EVMETOR.DeliveryService.Models
{
    public class OrderResponse
    { 
        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public object Result { get; set; }
    }
}
