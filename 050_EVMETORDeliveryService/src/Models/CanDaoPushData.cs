/*
 * Generic push envelope: the payload's type is chosen by T, while vendor, action, service, key and
 * store fields are plain strings.
 */
namespace EVMETOR.DeliveryService.Models
{
    public class CanDaoPushData<T>
    {
        public T data { get; set; }     
        public string actionName { get; set; }
    
        public string serviceType { get; set; }
    
        public string vendor { get; set; }
    
        public string accessKey { get; set; }
    
        public string storeId{ get; set; }
    }
}
