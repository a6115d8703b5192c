/*
 * Base result shape for takeaway calls: a success flag, a message and an untyped Data payload that
 * callers must cast to the type they expect.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    public class TakeAwayResponseBase
    {
        public TakeAwayResponseBase()
        {
        }

        /// <summary>
        /// 获取或设置 判断请求是否成功
        /// </summary>
        public bool IsSucess { get; set; }

        /// <summary>
        ///  获取或设置 错误信息
        /// </summary>
        public string Message { get; set; }

        public Object Data { get; set; }
    }
}
