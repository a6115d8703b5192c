using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 基础数据参数
    /// </summary>
    public class BaseDataParamModel
    {
        /// <summary>
        /// 基础数据编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 基础数据内容
        /// </summary>
        public Object Data { get; set; }

        /// <summary>
        /// 设备号
        /// </summary>
        public string LockNo { get; set; }

        /// <summary>
        /// 上传基础数据日期时间
        /// </summary>
        public string DateTimeTxt { get; set; }

        /// <summary>
        /// 上传数据进度
        /// </summary>
        public string UploadingDataProcess { get; set; }

    }
}
