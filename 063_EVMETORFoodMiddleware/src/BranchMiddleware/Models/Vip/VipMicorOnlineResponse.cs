using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// Wraps an online service reply; Data stays a raw string, so the caller must parse the list
    /// itself.
    /// </summary>
    public class VipMicorOnlineResponse
    {
        /// <summary>
        /// 请求结果状态（bool，失败时为false）
        /// </summary>
        public bool State { get; set; }

        /// <summary>
        /// 状态编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 返回消息（String）
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 返回数据（Array，为列表，单一数据时也用列表）
        /// </summary>
        /// <remarks>没有数据时返回空数组[]</remarks>
        public string Data { get; set; }
    }
}
