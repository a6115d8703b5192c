/*
 * Holds small shared types for the socket layer. One is an attribute that carries a timeout number
 * on a method or class, and another is the exception the package parser throws on framing errors.
 * The third, CallServerData, packs a method name and a list of string arguments into one string
 * for a package body, and unpacks it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JalviNo.SocketBase
{
    //socket 超时标识
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class SocketTimeoutAttribute : Attribute
    {
        /// <summary>
        /// Can be placed once per method or class, isn't inherited, and stores the number as given
        /// with no range check.
        /// </summary>
        public SocketTimeoutAttribute(int timeout)
        {
            this.Timeout = timeout;
        }

        public int Timeout { get; set; }
    }

    /// <summary>
    /// 分包通讯相关异常
    /// </summary>
    public class PackageSplitException:Exception
    {
        public PackageSplitException(string message): base(message)
        {
            
        }
    }

    /// <summary>
    /// 调用服务器方法自定义数据内容
    /// </summary>
    public class CallServerData
    {
        /// <summary>
        /// Character code 31 separates the method from each argument, so an argument that contains
        /// it is split into extra items by Decode.
        /// </summary>
        public const char DataSeperator = (char)31; 
        public CallServerData(string transitionData)
        {
            // Null or empty input leaves Method null and Data an empty list.
            this.Data = new List<string>();
            if( !string.IsNullOrEmpty(transitionData)) this.Decode(transitionData);
        }

        public CallServerData(string method,params string[] values)
        {
            this.Method = method;
            this.Data = new List<string>();
            this.Data.AddRange(values);
        }

        public string Method { get; set; }

        public List<string> Data { get; set; }

        /// <summary>
        /// Writes Method, then a separator before each item. For example, "Login" with values "a"
        /// and "b" gives Login, 31, a, 31, b, and with no values only the method name is written.
        /// </summary>
        public string Encode()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.Method);
            foreach (var item in Data)
            {
                sb.AppendFormat("{0}{1}", DataSeperator, item);
            }
            return sb.ToString();
        }

        private void Decode(string str)
        {
            // StringSplitOptions.None keeps empty pieces, so empty arguments survive the round
            // trip; the first piece is always taken as the method.
            var arr = str.Split(new char[] { DataSeperator }, StringSplitOptions.None);
            for (int i = 0; i < arr.Length; i++)
            {
                if (i == 0)
                {
                    this.Method = arr[i];
                    continue;
                }
                this.Data.Add(arr[i]);
            }
        }
    }
}
