/*
 * Plain data shapes for service replies and requests, with no behavior beyond defaults.
 * ApiResponse carries a code, a message and an error code, and ApiResponse<T> adds a typed Data
 * payload on top of those. QueryOneResponseDTO<T> is a separate reply shape with data, count,
 * success and message. LicenseInfo holds license fields as text, apart from the numeric ProductId,
 * and LB_request wraps a single string.
 */
using System;

namespace WebService
{
    /// <summary>
    /// 接口响应
    /// </summary>
    public class ApiResponse
    {
        /// <summary>
        /// Sets Code to 1 and both strings to empty, so a response that is never filled in carries
        /// no null Message or ErrorCode. ApiResponse&lt;T&gt; inherits these defaults, while its
        /// Data starts at default(T).
        /// </summary>
        public ApiResponse()
        {
            Code = 1;
            Message = string.Empty;
            ErrorCode = string.Empty;
        }

        public int Code { get; set; }
        public string Message { get; set; }
        public string ErrorCode { get; set; }
    }
    public class ApiResponse<T> : ApiResponse
    {
        public T Data { get; set; }
    }

    /// <summary> 
    ///  查询响应DTO
    /// </summary> 
    public class QueryOneResponseDTO<T>
    {
        //构造函数
        public QueryOneResponseDTO()
        {

        }

        /// <summary> 
        ///  返回值
        /// </summary> 
        public T data { get; set; }


        private int _count = 0;
        /// <summary> 
        ///  返回数量
        /// </summary> 
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary> 
        ///  成功
        /// </summary> 
        public Boolean success { get; set; }


        /// <summary> 
        ///   返回消息
        /// </summary> 
        public String message { get; set; }
    }

    /// <summary>
    /// 授权信息
    /// </summary>
    public class LicenseInfo
    {
        public string KeyId { get; set; }
        public string SerialNo { get; set; }
        public string ProductVerNo { get; set; }
        public string UserNum { get; set; }
        public Int32 ProductId { get; set; }
        public string ProductName { get; set; }
        public string BranchFlag { get; set; }
        public string IdHq { get; set; }
        public string ElectronicScaleSqlVersion{get;set;}
     }

    public class LB_request
    {
        public String data { get; set; }

    }
}
