/*
 * Carries one flat record as plain settable properties, with no logic of its own. Every value is a
 * string except hit_count, which is an int. Dates such as oper_date, upload_date and the lock_
 * dates therefore stay in whatever text form the caller supplies, unparsed and unchecked.
 */
namespace EVMETOR.Food.Middleware.Models
{
    public class CustInfoModel
    {
        public string dog_id { get; set; }
        public string product_id { get; set; }
        public string func_id { get; set; }
        public string func_name { get; set; }
        public int hit_count { get; set; }
        public string memo1 { get; set; }
        public string memo2 { get; set; }
        public string oper_id { get; set; }
        public string oper_date { get; set; }
        public string upload_date { get; set; }
        public string version { get; set; }
        public string ip { get; set; }

        public string branchno { get; set; }
        public string lock_serialno { get; set; }
        public string lock_state { get; set; }
        public string lock_customer { get; set; }
        public string lock_regnum { get; set; }
        public string lock_agent { get; set; }
        public string lock_registerdate { get; set; }
        public string lock_purchasedate { get; set; }
        public string lock_area { get; set; }
    }
}
