/*
 * Common response shape: an int Code that starts at 0 and a Message that starts as string.Empty,
 * neither checked when set.
 */
namespace WebService.Model
{
    /// <summary>
    /// 基类响应
    /// </summary>
    public class BaseResponse
    {
        private int  m_code;
        public int Code
        {
            set { m_code = value; }
            get { return m_code; }
        }

        private string m_message = string.Empty;
        public string Message
        {
            set { m_message = value; }
            get { return m_message; }
        }
    }
}
