namespace Evmetor.Client.WinApps.POS.ServiceMode.Common
{
    /// <summary>
    /// 接口响应基类
    /// </summary>
    public class ApiResponse
    {
        /// <summary>
        /// Code starts at 1, the same value as VALUES.FAILED, so a response counts as failed until
        /// the server sets 0.
        /// </summary>
        public ApiResponse()
        {
            Code = 1;
            // Message starts empty rather than null, so it can be shown without a null check.
            Message = string.Empty;
        }

        /// <summary>
        /// 错误代码
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// ObjectData is untyped and has to be cast by the caller.
        /// </summary>
        public object ObjectData { get; set; }
    }

    /// <summary>
    /// 添加统计用户的返回结果
    /// </summary>
    public class AddUserResponse : ApiResponse
    {
        /// <summary>
        /// 状态
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// 返回
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// 返回
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// 返回
        /// </summary>
        public string Info { get; set; }
    }
}
