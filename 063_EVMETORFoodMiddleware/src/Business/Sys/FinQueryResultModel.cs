/*
 * Flat record of one transfer query result, with merchant and agent ids and names for each side,
 * times kept as text, and integer amount and status.
 */
namespace EVMETOR.Food.Middleware.Business.Sys
{
    public class FinQueryResultModel
    {
        public string transfer_no { get; set; }
        public string channel_transfer_no { get; set; }
        public string from_merc_id { get; set; }
        public string from_merc_name { get; set; }
        public string from_agent_id { get; set; }
        public string from_agent_name { get; set; }
        public string to_merc_id { get; set; }
        public string to_merc_name { get; set; }
        public string to_agent_id { get; set; }
        public string to_agent_name { get; set; }
        public int transfer_amt { get; set; }
        public string request_time { get; set; }
        public string transfer_time { get; set; }
        public int transfer_status { get; set; }
        public string content { get; set; }
        public string result_msg { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword operator serve as the property name, and the member is
        /// still named operator.
        /// </summary>
        public string @operator { get; set; }
    }
}
