namespace EVMETOR.Food.Middleware.Models.LabelPro3
{
    /// <summary>
    /// API调用的相关资料
    /// </summary>
    public class t_api_func
    {
        /// <summary>
        /// 功能代码
        /// </summary>
        public string func_id { get; set; }
        
        /// <summary>
        /// 功能名称
        /// </summary>
        public string func_name { get; set; }

        /// <summary>
        /// 功能调用的Procedure名
        /// </summary>
        public string func_procedure { get; set; }
    }
}
