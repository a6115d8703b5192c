/*
 * Plain data holder for one branch record, keyed by shopid and branch_no with a Guid; it has no
 * behaviour and checks nothing.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class BranchInfo
    {
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string stop_flag { get; set; }
        public string branch_address { get; set; }
        public string tel { get; set; }
        public Guid guid { get; set; }

        /// <summary>
        /// Three optional begin/end pairs, each a nullable DateTime so a pair can stay unset;
        /// nothing here checks that a begin comes before its end.
        /// </summary>
        public DateTime? beginTime1 { get; set; }
        public DateTime? EndTime1 { get; set; }
        public DateTime? beginTime2 { get; set; }
        public DateTime? EndTime2 { get; set; }
        public DateTime? beginTime3 { get; set; }
        public DateTime? EndTime3 { get; set; }
    }
}
