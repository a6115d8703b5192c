/*
 * A plain data class of four string properties, each null until set.
 */
namespace Jalvino.V2Https
{
    /**F请求和应答反序列化用*/
    public class f_req_rsp_model
    {
        public string k { get; set; }

        public string v { get; set; }

        public string r { get; set; }

        public string random_str_b { get; set; }
    }
}
