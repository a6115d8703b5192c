/*
 * Member-card record read from server replies. Because the class carries no data-contract
 * attributes, DataContractJsonSerializer maps each public property by its exact name, so renaming
 * a property stops it from matching its JSON key.
 */
namespace EVMETOR.SelviRio.Models
{
    public class MemberModel
    {
        public string ralvibex_flag { get; set; }
        public string birthday { get; set; }
        public string card_id { get; set; }
        public string card_status { get; set; }
        public string card_type { get; set; }
        public string datemow_formserver { get; set; }
        public string memo { get; set; }
        public string mobile { get; set; }
        public string password { get; set; }
        /// <summary>
        /// Decimal fields absent from the reply stay 0, and absent strings stay null.
        /// </summary>
        public decimal vip_accnum { get; set; }
        public decimal tot_accnum { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal residual_amt { get; set; }

        public string sav_end_date { get; set; }
        public string saving_flag { get; set; }
        public string vip_name { get; set; }
        public string type_id { get; set; }
        public string vip_end_date { get; set; }
        public string vip_sex { get; set; }

        public string vip_tel { get; set; }
    }
}
