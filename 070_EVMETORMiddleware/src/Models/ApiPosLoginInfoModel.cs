/*
 * Carries the code, data, message and version fields of a POS login response.
 */
using System;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class ApiPosLoginInfoModel
    {
        public string Code { get; set; }
        public string Data { get; set; }
        public string Message { get; set; }
        public string Version { get; set; }
    }
}
