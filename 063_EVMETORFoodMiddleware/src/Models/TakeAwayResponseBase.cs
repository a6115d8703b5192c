/*
 * Response shape with a success flag, a message and an untyped Data payload; no defaults are set,
 * so IsSucess starts false and the others null.
 */
namespace EVMETOR.Food.Middleware.Models
{
    public class TakeAwayResponseBase
    {
        /// <summary>
        /// 请求执行是否成功
        /// </summary>
        public bool IsSucess
        {
            get;
            set;
        }
        /// <summary>
        /// 执行结果信息
        /// </summary>
        public string Message
        {
            get;
            set;
        }
        /// <summary>
        /// 请求执行返回值
        /// </summary>
        public object Data
        {
            get;
            set;
        }
    }
}
