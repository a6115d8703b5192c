/*
 * Generic response envelope whose constructor presets a success state: State true, Code 200 and a
 * success message, with Data left null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace EVMETOR.Food.Middleware.Models
{
    public class ResultModel
    {
        public ResultModel()
        {
            State = true;
            Code = 200;
            Msg = "操作成功";
        }
        public bool State { get; set; }
        public int Code { get; set; }
        public string Msg { get; set; }
        public object Data { get; set; }
    }
}
