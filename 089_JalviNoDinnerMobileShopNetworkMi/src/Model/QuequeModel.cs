using Newtonsoft.Json;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 取号配置
    /// </summary>
    public class QuequeModel
    {
        /// <summary>
        /// Queue ticket type identifier.
        /// </summary>
        public string typeno { get; set; }
        /// <summary>
        /// Display name of the queue type.
        /// </summary>
        public string typename { get; set; }

        /// <summary>
        /// Party-size range for this queue type, with int_person1 as the lower value and
        /// int_person2 as the upper.
        /// </summary>
        public int int_person1 { get; set; }
        /// <summary>
        /// Upper party size.
        /// </summary>
        public int int_person2 { get; set; }

        /// <summary>
        /// Numbers are strings here, so callers parse them before comparing.
        /// </summary>
        public string int_numerber_max { get; set; }

        /// <summary>
        /// Stored as a string.
        /// </summary>
        public string int_numerber_call { get; set; }

        /// <summary>
        /// 是否发送短信 0不发送 1发送
        /// </summary>
        public string is_send { get; set; }

        /// <summary>
        /// 今天队列数
        /// </summary>
        public int sum_queue { get; set; }

        /// <summary>
        /// 今天人数
        /// </summary>
        public int sum_person { get; set; }

        /// <summary>
        /// 今天翻台
        /// </summary>
        public int sum_table { get; set; }
    }
}
