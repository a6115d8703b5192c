/*
 * Result holder whose issuccess text starts as "N" instead of null; ret_message and int_flowid get
 * no default.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public class ResponseModel
    {
        public ResponseModel()
        {
            issuccess = "N";
        }
        public string issuccess { get; set; }
        public string ret_message { get; set; }
        public int int_flowid { get; set; }
    }
}
