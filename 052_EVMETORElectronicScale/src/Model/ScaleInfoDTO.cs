namespace EVMETOR.ElectronicScale.Model
{
    /// <summary>
    /// 电子秤设备
    /// </summary>
    public class ScaleInfoDTO
    {
        /// <summary>
        /// 电子秤编号
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 电子秤名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 电子秤IP
        /// </summary>
        public string ip { get; set; }
        /// <summary>
        /// 电子秤端口
        /// </summary>
        public string port { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string describe { get; set; }
        /// <summary>
        /// 标记
        /// </summary>
        public string tag { get; set; }
        /// <summary>
        /// 电子秤类型
        /// </summary>
        public string type_id { get; set; }
        /// <summary>
        /// resustp数据端口
        /// </summary>
        public string as_rxport { get; set; }
        /// <summary>
        /// 仪表型号
        /// </summary>
        public string as_model { get; set; }
        /// <summary>
        /// 分度值
        /// </summary>
        public string as_display { get; set; }
        /// <summary>
        /// 分割值
        /// </summary>
        public string as_sections { get; set; }
        /// <summary>
        /// 编组
        /// </summary>
        public string as_group { get; set; }
        /// <summary>
        /// 修改日志目录
        /// </summary>
        public string as_logpath { get; set; }
        /// <summary>
        /// 允许删除类型
        /// </summary>
        public string as_isk { get; set; }
    }
}
