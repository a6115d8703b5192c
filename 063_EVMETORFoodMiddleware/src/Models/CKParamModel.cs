/*
 * Carries query parameters: a method_name selector, an optional begin/end time range, branch and
 * pay numbers, and paging that defaults to page 1 of 20 rows.
 */
using System;

namespace EVMETOR.Food.Middleware.Models
{
    public class CKParamModel
    {
        public CKParamModel()
        {
            page_index = 1;
            page_size = 20;
        }

        public MethodNames method_name { get; set; }

        public DateTime? begin_time { get; set; }

        public DateTime? end_time { get; set; }

        public string branch_no { get; set; }

        public string pay_no { get; set; }

        public int page_index { get; set; }

        public int page_size { get; set; }

    }
}
