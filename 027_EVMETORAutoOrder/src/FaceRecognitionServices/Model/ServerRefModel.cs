namespace EVMETOR.AutoOrder.FaceRecognitionServices.Model
{
    /// <summary>
    /// The property names are the JSON keys, so renaming face_code, openId or app_version breaks
    /// the mapping.
    /// </summary>
    public class ServerRefModel
    {
        /// <summary>
        /// 返回码 1000 - 正常返回，其他参考状态码
        /// </summary>
        public string code { set; get; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string message { set; get; }

        /// <summary>
        /// 微信返回 openId 与UID不能重复
        /// </summary>
        public string openId { set; get; }
        /// <summary>
        /// 青蛙 返回 用来查询的唯一码 与UID不能重复
        /// </summary>
        public string face_code { set; get; }

        public string app_version { set; get; }
    
    }
}
