/*
 * A generic serializable response holding a Data payload and an Args string list that starts
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace EVMETOR.Middleware
{
    [Serializable]
    public class ResponseResult<T>
    {
        public ResponseResult()
        {
            Args=new List<string>();
        }

        public T Data { get; set; }

        public IList<string> Args { get; set; }
    }
}
