using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 台位固定及餐台区域设定模型
    /// </summary>
    [Serializable]
    public class TableFixedPositionModel
    {
        /// <summary>
        /// 指纹机编号
        /// </summary>
        public string DeviceId { get; set; }
        /// <summary>
        /// 固定台位设定或区域设定
        /// </summary>
        public string FixedPositionType { get; set; }
        /// <summary>
        /// 具体的固定台位编码或者区域编码，如有多个台位编码或区域编码使用|分割
        /// </summary>
        public string Content { get; set; }
    }

    /// <summary>
    /// One selectable row for the position or area picker. Selected holds the checked state in the
    /// list, and No is the code stored in the '|'-separated Content of TableFixedPositionModel.
    /// </summary>
    public class TableFixedPositionDataSource
    {
        /// <summary>
        /// 台位或区域的No
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 台位或区域的Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 是否当前选择项
        /// </summary>
        public bool Selected { get; set; }
    }

}
