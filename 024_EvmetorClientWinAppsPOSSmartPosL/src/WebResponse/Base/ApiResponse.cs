/*
 * Base shape of a web API reply: an int code, a message and an untyped payload.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.WebResponse.Base
{
    using System.Runtime.CompilerServices;

    public class ApiResponse
    {
        /// <summary>
        /// The payload is typed as object, so readers must cast it to the expected type.
        /// </summary>
        private object m_objectdata;
        /// <summary>
        /// Starts at 1, which equals VALUES.FAILED, so a new response reads as failed until Code is
        /// set to VALUES.SUCCESS (0); Message starts as an empty string, not null.
        /// </summary>
        private int m_code = 1;
        private string m_message = string.Empty;

        public int Code
        {
            get
            {
                return this.m_code;
            }
            set
            {
                this.m_code = value;
            }
        }

        public string Message
        {
            get
            {
                return this.m_message;
            }
            set
            {
                this.m_message = value;
            }
        }

        public object ObjectData
        {
            get
            {
                return this.m_objectdata;
            }
            set
            {
                this.m_objectdata = value;
            }
        }
    }
}
