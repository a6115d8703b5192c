/*
 * A per-branch material and spec row with a stop flag and upper and lower stock limits. Unlike
 * most models here, it has no Serializable attribute and no logic.
 */
namespace EVMETOR.Middleware.Models.BaseData
{
    public class MaterialDownloadModel
    {
        public virtual string BranchNo { get; set; }
        public virtual string MaterialNo { get; set; }
        public virtual string Spec { get; set; }
        /// <summary>
        /// 是否停用
        /// </summary>
        public virtual string Flag { get; set; }
        /// <summary>
        /// 库存上限
        /// </summary>
        public virtual decimal UpperStock { get; set; }
        /// <summary>
        /// 库存预警
        /// </summary>
        public virtual decimal LowerStock { get; set; }
    }
}
