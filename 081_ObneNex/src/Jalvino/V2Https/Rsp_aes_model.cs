/*
 * Holds three strings, and code is text, so success means equality with the string "0".
 */
namespace Jalvino.V2Https
{
    /**Aes应答反序列化用*/
    public class rsp_aes_model
    {
        public string random_str_a { get; set; }

        public string random_str_b { get; set; }
        //"code": "0" , 服务器返回0，表示成功，其他表示失败
        public string code { get; set; }
    }
}
