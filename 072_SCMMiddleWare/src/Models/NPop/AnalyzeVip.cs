/*
 * Member analysis result: a Total count and dated rows, each holding two integers, the new member
 * count and the member count.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeVipModel
    {
        public int Total { get; set; }

        public IList<AnalyzeVipDetail> Rows { get; set; }
    }

    public class AnalyzeVipDetail
    {
        public DateTime VipTime { get; set; }

        public int VipAddCount { get; set; }

        public int VipCount { get; set; }
    }
}
