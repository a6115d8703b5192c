/*
 * Three string properties with no logic, each null until set.
 */
namespace Jalvino.V2Https
{
    /**Rsa请求序列化用类*/
    public class req_rsa_model
    {
        public string k { get; set; }

        public string v { get; set; }

        /*RSA签名的时候用不到*/
        public string r { get; set; }
    }
}
