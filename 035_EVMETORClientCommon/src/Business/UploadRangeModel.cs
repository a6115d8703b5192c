/*
 * Holds a function id and function name as plain data.
 */
namespace EVMETOR.Client.Common.Business
{
    public class UploadRangeModel
    {
        public string func_id { get; set; }
        public string func_name { get; set; }
    }
}
