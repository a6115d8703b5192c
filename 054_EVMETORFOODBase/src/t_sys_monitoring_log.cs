/*
 * Holds one monitoring entry as auto-properties; cost_time is an int and oper_time a string.
 */
namespace EVMETOR.FOOD.Base
{
    public class t_sys_monitoring_log
    {
        public string branch_no { get; set; }

        public int cost_time { get; set; }

        public string oper_desc { get; set; }

        public string oper_time { get; set; }

        public string record_no { get; set; }
    }
}
