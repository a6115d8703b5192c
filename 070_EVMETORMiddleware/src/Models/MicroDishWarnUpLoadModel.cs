/*
 * Carries a shop, branch, dish and spec with the start and end times of a warning and a state
 * string.
 */
using System;

namespace EVMETOR.Middleware.Models
{
    public class MicroDishWarnUpLoadModel
    {
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string dishno { get; set; }
        public string spec { get; set; }
        public DateTime warn_begin { get; set; }
        public DateTime warn_end { get; set; }
        public string state { get; set; }
    }
}
