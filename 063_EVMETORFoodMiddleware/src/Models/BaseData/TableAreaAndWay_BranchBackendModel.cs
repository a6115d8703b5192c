using System;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// One row that holds either an area or a seat, and CodeType says which.
    /// </summary>
    [Serializable]
    public class TableAreaAndWay_BranchBackendModel : BaseViewModel
    {
        /// <summary>
        /// 区域编号or 座位编号
        /// </summary>
        public string CodeType { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 区域编号or座位编号
        /// </summary>
        public virtual string CodeNo { get; set; }
        /// <summary>
        /// 区域名称 or 座位名称
        /// </summary>
        public virtual string CodeName { get; set; }
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public virtual DateTime TimeStamp { get; set; }
    }
}
