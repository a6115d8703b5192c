/*
 * Base response with a result Code, a Message and untyped ObjectData. Code starts at 1, equal to
 * VALUES.FAILED, so a response reads as failed until Code is set to VALUES.SUCCESS (0). Message
 * starts empty and ObjectData starts null.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WebResponse.Base
{
    public class ApiResponse
    {
        private Int32 m_code = 1;
        /// <summary>
        /// 返回代码
        /// </summary>
        public Int32 Code
        {
            set { this.m_code = value; }
            get { return this.m_code; }
        }
        private string m_message = string.Empty;
        /// <summary>
        /// 返回信息
        /// </summary>
        public string Message
        {
            set { this.m_message = value; }
            get { return this.m_message; }
        }
        private Object m_objectdata;
        /// <summary>
        /// 返回数据
        /// </summary>
        public Object ObjectData
        {
            set { this.m_objectdata = value; }
            get { return this.m_objectdata; }
        }
    }
}
