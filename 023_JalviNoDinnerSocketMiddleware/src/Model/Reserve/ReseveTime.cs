namespace JalviNo.Dinner.SocketMiddleware.Model.Reserve
{
    /// <summary>
    /// One reservation time entry. begintime is kept as a string, so callers parse it.
    /// </summary>
    public class ReseveTime
    {
        /// <summary>
        /// 时间段类型
        /// </summary>
        public string ch_state { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string begintime { get; set; }
    }
}
