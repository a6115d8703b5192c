/*
 * Defines two plain property bags for message and error callbacks. ErrorData adds the exception as
 * text and an IsExit flag, which defaults to false. All other members start null.
 */
using System;

namespace Microsoft.Common.Delegates
{
    public class MessageData
    {
        public String Source { set; get; }

        public String Type { set; get; }

        public String Caption { set; get; }

        public String Content { set; get; }

        public Object Data { set; get; }
    }

    public class ErrorData
    {
        public String Source { set; get; }

        public String Type { set; get; }

        public String Caption { set; get; }

        public String Content { set; get; }

        public String Exception { set; get; }

        public Object Data { set; get; }

        public bool IsExit { set; get; }
    }
}
