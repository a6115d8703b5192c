namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 请求基类
    /// </summary>
    public class RequestBase<T>
    {
        /// <summary>
        /// 实际对象
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// 传入加密数据
        /// </summary>
        public string sxid { get; set; }

        /// <summary> 
        /// 传入加密手机数据
        /// </summary>
        public string phoneno { get; set; }

        /// <summary>
        /// 交易流水号
        /// </summary> 
        public string evmetor_tno { get; set; }

        /// <summary>
        /// 交易UUID
        /// </summary>
        public string evmetor_uuid { get; set; }

        /// <summary>
        /// 预约id
        /// </summary>
        public string reserveId { get; set; }
    }

    /// <summary>
    /// 请求
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Request<T> where T : class
    {
        /// <summary>
        /// 客户端软件版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 客户端ID,这个是统计使用的APP端标识
        /// </summary>
        public string ClientID { get; set; }

        /// <summary>
        /// 服务端资源的版本号
        /// </summary>
        public string DownloadVersion { get; set; }

        /// <summary>
        /// 设备唯一码
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// 设备名称即手机型号
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 实际的数据
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 分店代码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public string TimeStamp { get; set; }
    }

    /// <summary>
    /// 请求
    /// </summary>
    public class DefaultRequest
    {
        /// <summary>
        /// 默认的字符串对象，用于数据简单场景
        /// </summary>
        public string Content { get; set; }
    }
}
