/*
 * Holds six string fields keyed by transaction_id; openid and sub_openid sit side by side and
 * nothing checks which is set.
 */
namespace GalriNex  
{  
    public class v3wxxpreq  
    {  
        public string random_str_b { get; set; }

        public string timestamp { get; set; }

        public string zalreno_id { get; set; }

        public string transaction_id { get; set; }

        public string openid { get; set; }

        public string sub_openid { get; set; }

    }  
}
