/*
 * Holds a reply made of an error number, error text, a version string and a list of WxOrder
 * records. Each property only reads or writes its backing field.
 */
using EVMETOR.Renbenor.Client.Common;
using System;
using System.Collections.Generic;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 微信相关回复类
    /// </summary>
    public class WxResponse
    {
        public int ErrorNo
        {
            get { return mErrorNo; }
            set { mErrorNo = value; }
        }
        public string ErrorInfo
        {
            get { return mErrorStr; }
            set
            {
                mErrorStr = value;
            }
        }
        public System.Collections.Generic.List<WxOrder> Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public string Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        /// <summary>
        /// The error number starts at 0. The text and version start unset, and the order list
        /// starts null until Data is assigned.
        /// </summary>
        private int mErrorNo = 0;
        private string mErrorStr;
        protected string mVersion;
        public WxResponse()
        {
        }

        private System.Collections.Generic.List<Common.WxOrder> _data = null;
    }
}
