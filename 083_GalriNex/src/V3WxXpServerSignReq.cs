/*
 * Carries eight string fields for a signing request, with no logic or checks; both timestamps are
 * held as text, and unset fields stay null.
 */
namespace GalriNex
{
    public class V3WxXpServerSignReq
    {
        public string random_str_b { get; set; }
        public string timestamp { get; set; }
        public string zalreno_id { get; set; }
        public string meta { get; set; }
        public string suffix { get; set; }
        public string method { get; set; }
        public string wx_timestamp { get; set;}
        public string wx_random { get; set; }

    }
}
