/*
 * Defines the envelope shared by the takeout service's responses: status, message, log id, server
 * time and channel. Two subclasses add a data payload, one as an untyped object and one typed as
 * T. The generic subclass declares its own Channel, initialized to an empty string, which is
 * separate from the base Channel.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse
{
    public class BaseCandaoTopApiResponse : ApiRequest.BaseTakeOutApiResponse
    {
        private string m_logId;
        private long m_serverTime;
        /// <summary>
        /// Starts at 1, the abnormal value, so a response whose status is never assigned reads as a
        /// failure rather than a success.
        /// </summary>
        private int m_status = 1;
        /// <summary>
        /// Starts empty rather than null, so msg can be read without a null check until something
        /// assigns null.
        /// </summary>
        private string m_msg = string.Empty;
        /// <summary>
        /// 0=正常，1=异常
        /// </summary>
        public int status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }
        /// <summary>
        /// 当status不为0时，描述异常信息
        /// </summary>
        public string msg
        {
            get
            {
                return m_msg;
            }
            set
            {
                m_msg = value;
            }
        }
        /// <summary>
        /// 订单操作日志Id
        /// </summary>
        public string logId
        {
            get
            {
                return m_logId;
            }
            set
            {
                m_logId = value;
            }
        }
        /// <summary>
        /// 服务端系统返回数据时刻
        /// </summary>
        public long serverTime
        {
            get
            {
                return m_serverTime;
            }
            set
            {
                m_serverTime = value;
            }
        }

        public String Channel { get; set; }
    }

    /// <summary>
    /// api返回基类
    /// </summary>
    public class BaseCandaoApiResponse : BaseCandaoTopApiResponse
    {
        private object m_data;
        /// <summary>
        /// This untyped payload must be cast or converted by the reader, unlike the typed data in
        /// the generic variant below.
        /// </summary>
        public object data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }
    }

    /// <summary>
    /// api返回基类
    /// </summary>
    public class BaseCandaoApiResponse<T> : BaseCandaoTopApiResponse
    {
        /// <summary>
        /// Defaults to default(T): null for reference types and zero for value types, until data is
        /// assigned.
        /// </summary>
        private T m_data;

        public String Channel { get; set; } = "";

        public BaseCandaoApiResponse()
        {

        }
        /// <summary>
        /// 返回数据对象
        /// </summary>
        public T data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }
    }
}
