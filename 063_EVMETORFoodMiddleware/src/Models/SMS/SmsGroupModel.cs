/*
 * Describes one recipient group as settable properties plus one read-only label derived from
 * group_type. The label is computed on every read and never stored, so it always follows the
 * current group_type.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// 【短信接收者分组表】 Sms_group
    /// </summary>
    [Serializable]
    public class SmsGroupModel
    {
        public int id { get; set; }
        public string group_type { get; set; }
        
        /// <summary>
        /// Only the exact string "00" yields the first label; anything else, including null, "" or
        /// "01", yields the second. For example, group_type "00" gives 系统默认 and "10" gives 自定义.
        /// </summary>
        public string group_typename
        {
            get
            {
                if (group_type == "00")
                {
                    return "系统默认";
                }
                else
                {
                    return "自定义";
                }
            }
        }
        public string group_no { get; set; }
        public string group_name { get; set; }
        public string group_note { get; set; }
        public string create_time { get; set; }
        public string update_time { get; set; }
        /// <summary>
        /// Stored as a string like the other flags, so no value set is enforced here.
        /// </summary>
        public string group_status { get; set; }
    }
}
