/*
 * Member record for analysis holding identifiers, type, branch, contact details, state and amount.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class MemberAnalysisModel
    {

        public string Memberno { get; set; }

        public string Cardno { get; set; }

        public string Member { get; set; }

        public string Typeno { get; set; }
        public string MemberType { get; set; }

        public string Tel { get; set; }

        public string branchno { get; set; }
        public string cardShop { get; set; }

        /// <summary>
        /// Birthday and limit are not nullable, so an unset value reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime Birthday { get; set; }

        public string Id { get; set; }
        public string Address { get; set; }

        public string state { get; set; }

        public DateTime limit{get;set;}
        public string Handtel { get; set; }

        public string sex { get; set; }

        /// <summary>
        /// The amount appears twice, vch_amount as text and Amount as a decimal; nothing here keeps
        /// them in step.
        /// </summary>
        public string vch_amount { get; set; }
        public decimal Amount { get; set; }

    }
}
