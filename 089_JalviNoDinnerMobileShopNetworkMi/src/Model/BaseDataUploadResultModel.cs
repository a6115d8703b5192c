using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 基础字典上传结果模型
    /// </summary>
    public class BaseDataUploadResultModel
    {
        /// <summary>
        /// 设备号
        /// </summary>
        public string LockNo { get; set; }

        /// <summary>
        /// 上传基础数据日期时间
        /// </summary>
        public string DateTimeTxt { get; set; }

        /// <summary>
        /// 处理结果标志，0：成功，1：设备已锁定，2：无更新数据
        /// </summary>
        public string ResultFlag { get; set; }

        /// <summary>
        /// 机构编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// 下载的数据量
        /// </summary>
        public List<BaseDataUploadCountModel> DataTypeCntInfo { get; set; }
    }

    /// <summary>
    /// 一类数据的上传记录数模型
    /// </summary>
    public class BaseDataUploadCountModel
    {
        /// <summary>
        /// 数据类型编码
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// 上传数量
        /// </summary>
        public int DataCount { get; set; }
    }
}
