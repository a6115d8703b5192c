/*
 * Holds the reply shapes used for delivery-status data: a generic envelope that pairs an error
 * code and message with a typed Result, and one order's delivery status record, whose fields,
 * including the operation time, are all plain strings.
 */
namespace EVMETOR.DaDaServices
{
    public class CanDaoDeliverOrderResponse<T>
    {
        public string ErrorCode
        {
            get;
            set;
        }
        public string ErrorMessage {
            get;
            set;
        }
        public T Result
        {
            get;
            set;
        }
    }

    public class CanDaoDeliverStatus
    {
        public string OrderId
        {
            get;
            set;
        }
        public string Code
        {
            get;
            set;
        }
        public string Message
        {
            get;
            set;
        }
        public string OperTime
        {
            get;
            set;
        }
    }
}
