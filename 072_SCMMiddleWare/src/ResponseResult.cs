/*
 * Serializable generic result wrapper. New instances start with Success true, ErrorCode -1 and an
 * empty Args list, so a failure must be set explicitly.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare
{
    [Serializable]
    public class ResponseResult<T>
    {
        public ResponseResult()
        {
            Args = new List<string>();
            Success = true;
            ErrorCode = -1;
        }
        public bool Success { set; get; }

        public int ErrorCode { set; get; }

        public bool Messgae { set; get; }

        public T Data { set; get; }

        public IList<string> Args { set; get; }
    }
}
