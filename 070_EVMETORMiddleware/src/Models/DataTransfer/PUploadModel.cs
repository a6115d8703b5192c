/*
 * Two plain carriers: PUploadModel sends a Hit_count for a function under a Product_id and Dog_id,
 * and PReturnModel holds a returned code and message.
 */
namespace EVMETOR.Middleware.Models.DataTransfer
{
    public class PUploadModel
    {
        public string Dog_id { get; set; }
        public string Product_id { get; set; }
        public string Func_id { get; set; }
        public string Func_name { get; set; }
        public int Hit_count { get; set; }
    }
    public class PReturnModel
    {
        public string code { get; set; }
        public string msg { get; set; }
    }
}
