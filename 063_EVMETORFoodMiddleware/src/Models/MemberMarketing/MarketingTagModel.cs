/*
 * A marketing tag with number, name, type, operator name and begin and end dates kept as strings.
 */
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class MarketingTagModel
    {
        public string MarkingTagNo { get; set; }

        public string MarkingTagName { get; set; }

        public string MarkingTagType { get; set; }

        public string OperName { get; set; }


        public string MarkingTagBeginDate { get; set; }

        public string MarkingTagEndDate { get; set; }

        /// <summary>
        /// The member list stays null until assigned.
        /// </summary>
        public List<string> TagMemeberList { get; set; }
    }
}
