using System;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// A table area row for one branch.
    /// </summary>
    [Serializable]
    public class TableArea_BranchBackendModel : BaseViewModel
    {
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 区域编号
        /// </summary>
        public virtual string Areano { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string Areaname { get; set; }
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
