/*
 * Serializable ticket record whose fifteen snake_case members each carry DataMember, so
 * DataContractSerializer reads and writes all of them under their names as written.
 */
namespace EVMETOR.Middleware.Models.Vip
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class TicketInfo
    {
        [DataMember]
        public string ch_branchno { get; set; }

        [DataMember]
        public string ch_flag { get; set; }

        [DataMember]
        public string ch_payno { get; set; }

        [DataMember]
        public string ch_ticketno { get; set; }

        /// <summary>
        /// The three dt_ members are non-nullable DateTime, so a date cannot be null and a fresh
        /// instance holds DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime dt_begin { get; set; }

        [DataMember]
        public DateTime dt_end { get; set; }

        [DataMember]
        public DateTime dt_operdate { get; set; }

        [DataMember]
        public decimal num_amt { get; set; }

        /// <summary>
        /// num_cost is a string while num_amt and num_ticket are decimals, so it needs parsing
        /// before any arithmetic.
        /// </summary>
        [DataMember]
        public string num_cost { get; set; }

        [DataMember]
        public decimal num_ticket { get; set; }

        [DataMember]
        public string vch_member { get; set; }

        [DataMember]
        public string vch_memberno { get; set; }

        [DataMember]
        public string vch_operid { get; set; }

        [DataMember]
        public string is_sel { get; set; }

        [DataMember]
        public string vch_cardno { get; set; }
    }
}
