// Plain stand-in for the Allinpay MIS terminal's COM component (ALLINPAY: RequestData, MisPos,
// ResponseData and their coclasses), which is not had here: a request collects its fields, and
// TransProcess answers that no terminal is connected (return code -1, reply code "99"), so bank
// adapters 033 and 060 report the failure and approve nothing.
using System.Collections.Generic;

namespace ALLINPAY
{
    public class RequestData
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void PutValue(string name, string value)
        {
            _values[name] = value;
        }

        public string GetValue(string name)
        {
            string value;
            return _values.TryGetValue(name, out value) ? value : string.Empty;
        }
    }

    public class RequestDataClass : RequestData
    {
    }

    public class ResponseData : RequestData
    {
    }

    public class ResponseDataClass : ResponseData
    {
    }

    public class MisPos
    {
        public int TransProcess(ref object request, ref object response)
        {
            ResponseData reply = response as ResponseData;
            if (reply != null)
            {
                reply.PutValue("RejCode", "99");
                reply.PutValue("RejCodeExplain", "未连接通联终端");
            }
            return -1;
        }
    }

    public class MisPosClass : MisPos
    {
    }
}
