/*
 * Holds a reply's two random strings plus code and msg, all as unchecked strings.
 */
namespace GalriNex  
{  
    public class v3wxxprsp  
    {  
        public string random_str_a { get; set; }

        public string random_str_b { get; set; }

        public string code { get; set; }

        public string msg { get; set; }

    }  
}
