namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// Per-branch download state for a material, keyed by branch, material and spec.
    /// </summary>
    public class MaterialDownloadModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 原料编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 是否下载标志 Y 已下载  空则未下载
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// 库存上限 下载后不能保存，上传才能用 
        /// </summary>
        public virtual decimal UpperStock { set; get; }

        /// <summary>
        /// 库存下限 下载后不能保存，上传才能用
        /// </summary>
        public virtual decimal LowerStock { set; get; } 
    }
}
