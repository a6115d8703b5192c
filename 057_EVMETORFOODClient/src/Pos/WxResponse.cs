/*
 * Carries one interface response: an error number, an error text, a list of WxOrder records in
 * Data and a version string. The properties are plain get/set with no checks, and Data stays null
 * until assigned.
 */
using System;
using System.Collections.Generic;
namespace EVMETOR.FOOD.Client.Pos
{
    public class WxResponse
    {
        private int mErrorNo;           //错误代码
        private String mErrorStr;       //错误信息
        private List<WxOrder> _data;
        /// <summary>
        /// Protected rather than private, so derived classes can set the version field directly.
        /// </summary>
        protected String mVersion;      //接口版本号

        //错误代码
        public int ErrorNo
        {
            get { return mErrorNo; }
            set { mErrorNo = value; }
        }

        //错误信息
        public String ErrorInfo
        {
            get { return mErrorStr; }
            set { mErrorStr = value; }
        }

        public List<WxOrder> Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public string Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }
    }
}
